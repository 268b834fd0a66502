/// <summary>
/// Passes each duelValue event to the inherited SetValue while enabled.
/// </summary>
public class DuelValueText : ValueText {

	protected override void OnEnable() {
		GameEventManager.duelValue += SetValue;
	}
	
	protected override void OnDisable() {
		GameEventManager.duelValue -= SetValue;
	}
}
