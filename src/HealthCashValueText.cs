/// <summary>
/// Passes each health cash award event to the inherited SetValue while enabled.
/// </summary>
public class HealthCashValueText : ValueText {

	protected override void OnEnable() {
		GameEventManager.healthCashAward += SetValue;
	}
	
	protected override void OnDisable() {
		GameEventManager.healthCashAward -= SetValue;
	}
}
