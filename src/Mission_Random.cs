/// <summary>
/// Random mission: no steps, Init sets isRandom; fixed 30 targets, time 20.
/// </summary>
public class Mission_Random : MissionBase {
	public Mission_Random() {
	}
	
	public override void Init() {
		isRandom = true;
	}


	public override int TargetCount() {
		return 30;
	}

	public override float GetTotalMissionTime() {
		return 20f;
	}
}
