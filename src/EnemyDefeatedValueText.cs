/// <summary>
/// Passes each enemy-defeat result event to the inherited SetValue while enabled.
/// </summary>
public class EnemyDefeatedValueText : ValueText {

	protected override void OnEnable() {
		GameEventManager.enemyDefeatResult += SetValue;
	}
	
	protected override void OnDisable() {
		GameEventManager.enemyDefeatResult -= SetValue;
	}
}
