/// <summary>
/// Stretches a line's width with each current-speed event, relative to AppInfo.GetMaxSpeed().
/// </summary>
public class CurrentSpeedLine : LineStretch {

	protected override void OnEnable() {
		GameEventManager.currentSpeedValue += SetValue;
	}
	
	protected override void OnDisable() {
		GameEventManager.currentSpeedValue -= SetValue;
	}

	protected override int GetMaxValue() {
		return AppInfo.GetMaxSpeed();
	}
}
