/// <summary>
/// Shows speed differences with a plus sign on zero and positive values, so 0 shows +0.
/// </summary>
public class DiffSpeedValueText : ValueText {
	
	protected override void OnEnable() {
		GameEventManager.diffSpeedValue += SetValue;
	}
	
	protected override void OnDisable() {
		GameEventManager.diffSpeedValue -= SetValue;
	}
	
	protected override void SetValue(int value) {
		label.text = (value > -1 ? "+" : string.Empty) + value.ToString();
	}
}
