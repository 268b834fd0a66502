/// <summary>
/// Shows acceleration differences from GameEventManager; zero and positive values get a plus sign,
/// so 5 shows +5 and -3 shows -3.
/// </summary>
public class DiffAccelerationValueText : ValueText {

	protected override void OnEnable() {
		GameEventManager.diffAccelerationValue += SetValue;
	}
	
	protected override void OnDisable() {
		GameEventManager.diffAccelerationValue -= SetValue;
	}

	protected override void SetValue(int value) {
		label.text = (value > -1 ? "+" : string.Empty) + value.ToString();
	}
}
