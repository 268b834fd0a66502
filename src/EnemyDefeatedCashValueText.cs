/// <summary>
/// Passes each enemy-defeat cash award event to the inherited SetValue while enabled.
/// </summary>
public class EnemyDefeatedCashValueText : ValueText {

	protected override void OnEnable() {
		GameEventManager.enemyDefeatCashAward += SetValue;
	}
	
	protected override void OnDisable() {
		GameEventManager.enemyDefeatCashAward -= SetValue;
	}
}
