/*
 * Builds the easy mission's step list: an opening justDelay of 0.5, then 16 firing steps that all
 * launch BONUS targets except the closing BONUS_XL. Init must run before StepCount, TargetCount or
 * GetNextStep see these steps, since the base list stays empty until the single assignment at the
 * end.
 */
using System.Collections.Generic;
using UnityEngine;

public class Mission_Easy : MissionBase {
	public Mission_Easy() {
	}
	
	public override void Init() {

		var l = new List<MissionStep> {}; 

		// The leading pause has a nonzero justDelay, so TargetCount skips it.
		l.Add(new MissionStep() {justDelay = .5f}); 


		// Cannons 17 and 16 alternate at shot angles 180 and 0 under ignoreGravity, each with a
		// fireDelay of 4.
		l.Add(new MissionStep() {fireDelay = 4, cannonId = 17, shotForce = 5, shotAngle = 180, spin = new Vector3(0, 0, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 
		l.Add(new MissionStep() {fireDelay = 4,  cannonId = 16, shotForce = 5, shotAngle = 0, spin = new Vector3(0, 0, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 

		l.Add(new MissionStep() {fireDelay = 4, cannonId = 17, shotForce = 5, shotAngle = 180, spin = new Vector3(0, 0, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 
		l.Add(new MissionStep() {fireDelay = 4, cannonId = 16, shotForce = 5, shotAngle = 00, spin = new Vector3(0, 0, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 


		// Cannons 0, 3 and 4 fire at angle 90 with the larger force of 12 and gravity left on.
		l.Add(new MissionStep() {fireDelay = 2.5f, cannonId = 0, shotForce = 12, shotAngle = 90, spin = new Vector3(0, 0, 0), targetType = TargetType.BONUS});
        l.Add(new MissionStep() {fireDelay = 2.5f, cannonId = 3, shotForce = 12, shotAngle = 90, spin = new Vector3(0, 0, 0), targetType = TargetType.BONUS});
        l.Add(new MissionStep() {fireDelay = 2.5f, cannonId = 4, shotForce = 12, shotAngle = 90, spin = new Vector3(0, 0, 0), targetType = TargetType.BONUS});


        l.Add(new MissionStep() {fireDelay = 1.5f, cannonId = 16, shotForce = 5, shotAngle = 0, spin = new Vector3(0, 0, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 
        l.Add(new MissionStep() {fireDelay = 4, cannonId = 17, shotForce = 5, shotAngle = 180, spin = new Vector3(0, 0, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 

		// Only these two steps carry spin, opposite on the y axis (12 and -12), with angles 80 and
		// 100 mirrored around 90.
		l.Add(new MissionStep() {fireDelay = 1.25f, cannonId = 4, shotForce = 12f, shotAngle = 80, spin = new Vector3(0, 12, 0), targetType = TargetType.BONUS }); 
		l.Add(new MissionStep() {fireDelay = 2.25f, cannonId = 1, shotForce = 12f, shotAngle = 100, spin = new Vector3(0, -12, 0), targetType = TargetType.BONUS }); 
		l.Add(new MissionStep() {fireDelay = 0f, cannonId = 2, shotForce = 12f, shotAngle = 85, spin = new Vector3(0, 0, 0), targetType = TargetType.BONUS }); 
		l.Add(new MissionStep() {fireDelay = 1.25f, cannonId = 3, shotForce = 12f, shotAngle = 95, spin = new Vector3(0, 0, 0), targetType = TargetType.BONUS }); 


		// Cannons 18 and 19 repeat the 16/17 pattern of angle 0 against 180 under ignoreGravity.
		l.Add(new MissionStep() {fireDelay = 0f, cannonId = 18, shotForce = 5, shotAngle = 0, spin = new Vector3(0, 0, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 19, shotForce = 5, shotAngle = 180, spin = new Vector3(0, 0, 0), targetType = TargetType.BONUS, ignoreGravity = true});

		// The closing BONUS_XL counts as 4 in TargetCount, so this list totals 19 targets from 16
		// firing steps.
		l.Add(new MissionStep() {fireDelay = 2.0f, cannonId = 3, shotForce = 12f, shotAngle = 90, spin = new Vector3(0, 0, 0), targetType = TargetType.BONUS_XL }); 


        // The whole list replaces steps at once; currentIndex is not touched, so Reset decides
        // where GetNextStep resumes. The fireDelay values here sum to 36.75.
        steps = l;
	}
}
