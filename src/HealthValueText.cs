/// <summary>
/// Displays health results with a percent sign appended and no scaling, so 75 shows 75%.
/// </summary>
public class HealthValueText : ValueText {
	
	protected override void OnEnable() {
		GameEventManager.healthResult += SetValue;
	}
	
	protected override void OnDisable() {
		GameEventManager.healthResult -= SetValue;
	}

	protected override void SetValue(int value) {
		label.text = value.ToString()+"%";
	}
}
