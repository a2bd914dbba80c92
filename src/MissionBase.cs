/*
 * Holds an ordered list of mission steps that subclasses fill in Init, hands them out one at a
 * time through GetNextStep, and counts targets by step type.
 */
using System.Collections.Generic;

public class MissionBase {
	protected List<MissionStep> steps = new List<MissionStep>();
	protected bool isRandom;
	private int currentIndex;

	public MissionBase() {
	}

	public virtual void Init() {
	}

	public int StepCount() {
		return steps.Count;
	}

	public void Reset() {
		currentIndex = 0;
	}

	/// <summary>
	/// Steps with a nonzero justDelay are skipped; each BONUS_XL adds 4, any other step adds 1.
	/// </summary>
	public virtual int TargetCount() {
		int c = 0;
		foreach (var s in steps) {
			if (s.justDelay == 0) {
				if(s.targetType == TargetType.BONUS_XL) {
					c += 3;
				}
				c++;
			}
		}
		return c;
	}


	public virtual float GetTotalMissionTime() {
		return 0;
	}

	public MissionStep GetNextStep() {

		var missionCount = StepCount();

		// Past the last step it returns a new step with end set instead of indexing out of range;
		// Reset rewinds to the first.
		if (currentIndex >= missionCount) {
			MissionStep step = new MissionStep();
			step.end = true;
			return step;
		} else {
			currentIndex++;
			return steps[currentIndex-1];
		}
	}

	public bool IsRandom() {
		return isRandom;
	}

	public virtual TargetType[] GetTargetsForMission() {
		return new TargetType[] { 
			TargetType.TARGET_0, 
			TargetType.TARGET_1, 
			TargetType.TARGET_2,
			TargetType.TARGET_4,
			TargetType.TARGET_8,
		}; 
	}
}
