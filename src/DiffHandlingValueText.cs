/// <summary>
/// Shows handling differences with a plus sign on zero and positive values, so 4 shows +4.
/// </summary>
public class DiffHandlingValueText : ValueText {
	
	protected override void OnEnable() {
		GameEventManager.diffHandlingValue += SetValue;
	}
	
	protected override void OnDisable() {
		GameEventManager.diffHandlingValue -= SetValue;
	}
	
	protected override void SetValue(int value) {
		label.text = (value > -1 ? "+" : string.Empty) + value.ToString();
	}
}
