/*
 * Builds the hard mission's step list: a 0.5 justDelay pause and then 28 firing steps, many
 * grouped so that the first step of a group has fireDelay 0. Compared with the easy list, most
 * shots carry spin of 10 or 15 on the x or y axis, the side cannons 16 to 19 use force 6 to 8, and
 * cannons 7 and 8 join at force 22. The base list stays empty until the single assignment after
 * the last Add.
 */
using System.Collections.Generic;
using UnityEngine;

public class Mission_Hard : MissionBase {
	public Mission_Hard() {
	}
	
	public override void Init() {

		var l = new List<MissionStep> {}; 

		l.Add(new MissionStep() {justDelay = .5f}); 


        // The opening trio on cannons 0, 3 and 4 uses force 14 with x spin 15; the first two have
        // fireDelay 0.
        l.Add(new MissionStep() {fireDelay = 0f, cannonId = 0, shotForce = 14f, shotAngle = 90, spin = new Vector3(15, 0, 0), targetType = TargetType.BONUS}); 
        l.Add(new MissionStep() {fireDelay = 0, cannonId = 3, shotForce = 14, shotAngle = 90, spin = new Vector3(15, 0, 0), targetType = TargetType.BONUS}); 
		l.Add(new MissionStep() {fireDelay = 1.5f, cannonId = 4, shotForce = 14f, shotAngle = 90, spin = new Vector3(15, 0, 0), targetType = TargetType.BONUS }); 

		// Angles 100 and 80 pair with opposite y spin, 15 and -15, on cannons 1 and 4.
		l.Add(new MissionStep() {fireDelay = 0, cannonId = 1, shotForce = 12f, shotAngle = 100, spin = new Vector3(0, 15, 0), targetType = TargetType.BONUS }); 
		l.Add(new MissionStep() {fireDelay = .75f, cannonId = 4, shotForce = 12f, shotAngle = 80, spin = new Vector3(0, -15, 0), targetType = TargetType.BONUS }); 
		l.Add(new MissionStep() {fireDelay = 1.5f, cannonId = 3, shotForce = 12f, shotAngle = 90, spin = new Vector3(15, 0, 0), targetType = TargetType.BONUS}); 

		// Side cannons 16 and 17 shoot at angles 0 and 180 under ignoreGravity with opposite y
		// spin; 18 and 19 below keep the same angle rule, 0 for 18 and 180 for 19.
		l.Add(new MissionStep() {fireDelay = 0, cannonId = 16, shotForce = 6, shotAngle = 00, spin = new Vector3(0, 15, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 
		l.Add(new MissionStep() {fireDelay = 1.5f, cannonId = 17, shotForce = 6, shotAngle = 180, spin = new Vector3(0, -15, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 

		// A regular cannon and a side cannon alternate here, mostly with fireDelay 1.0.
		l.Add(new MissionStep() {fireDelay = 1.0f, cannonId = 4, shotForce = 12f, shotAngle = 80, spin = new Vector3(0, 10, 0), targetType = TargetType.BONUS }); 
		l.Add(new MissionStep() {fireDelay = 1.0f, cannonId = 17, shotForce = 6, shotAngle = 180, spin = new Vector3(0, 15, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 

		l.Add(new MissionStep() {fireDelay = 1.0f, cannonId = 1, shotForce = 12f , shotAngle = 100, spin = new Vector3(0, -10, 0), targetType = TargetType.BONUS }); 
		l.Add(new MissionStep() {fireDelay = 1.5f, cannonId = 16, shotForce = 6, shotAngle = 00, spin = new Vector3(0, -15, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 

		l.Add(new MissionStep() {fireDelay = 0f, cannonId = 2, shotForce = 12f, shotAngle = 80, spin = new Vector3(15, 0, 0), targetType = TargetType.BONUS }); 
		l.Add(new MissionStep() {fireDelay = 1.0f, cannonId = 3, shotForce = 12f, shotAngle = 100, spin = new Vector3(15, 0, 0), targetType = TargetType.BONUS}); 

		l.Add(new MissionStep() {fireDelay = 0f, cannonId = 18, shotForce = 6, shotAngle = 00, spin = new Vector3(0, 15, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 
		l.Add(new MissionStep() {fireDelay = 1.5f, cannonId = 19, shotForce = 6, shotAngle = 180, spin = new Vector3(0, -15, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 



		// Cannons 7 and 8 fire at force 22 and angle 150, the strongest shots in this list, with
		// opposite y spin.
		l.Add(new MissionStep() {fireDelay = 0f, cannonId = 7, shotForce = 22, shotAngle = 150, spin = new Vector3(0, 15, 0), targetType = TargetType.BONUS }); 
		l.Add(new MissionStep() {fireDelay = 1.5f, cannonId = 8, shotForce = 22, shotAngle = 150, spin = new Vector3(0, -15, 0), targetType = TargetType.BONUS }); 

		// Cannons 4, 2 and 0 repeat the opening force 14 with x spin 15, the last holding
		// fireDelay 1.5.
		l.Add(new MissionStep() {fireDelay = 0f, cannonId = 4, shotForce = 14f, shotAngle = 90, spin = new Vector3(15, 0, 0), targetType = TargetType.BONUS}); 
		l.Add(new MissionStep() {fireDelay = 0f, cannonId = 2, shotForce = 14f , shotAngle = 90, spin = new Vector3(15, 0, 0), targetType = TargetType.BONUS}); 

		l.Add(new MissionStep() {fireDelay = 1.5f, cannonId = 0, shotForce = 14f, shotAngle = 90, spin = new Vector3(15, 0, 0), targetType = TargetType.BONUS}); 

		// Side cannons rise to force 8 for the last pairs.
		l.Add(new MissionStep() {fireDelay = .75f, cannonId = 16, shotForce = 8, shotAngle = 00, spin = new Vector3(0, 15, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 18, shotForce = 8, shotAngle = 00, spin = new Vector3(0, 15, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 

		// This second 7/8 pair swaps the spin signs of the first.
		l.Add(new MissionStep() {fireDelay = 0f, cannonId = 7, shotForce = 22, shotAngle = 150, spin = new Vector3(0, -15, 0), targetType = TargetType.BONUS}); 
		l.Add(new MissionStep() {fireDelay = 1.5f, cannonId = 8, shotForce = 22, shotAngle = 150, spin = new Vector3(0, 15, 0), targetType = TargetType.BONUS}); 

		l.Add(new MissionStep() {fireDelay = .75f, cannonId = 17, shotForce = 8, shotAngle = 180, spin = new Vector3(0, -15, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 
		l.Add(new MissionStep() {fireDelay = 1.5f, cannonId = 19, shotForce = 8, shotAngle = 180, spin = new Vector3(0, -15, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 


		// The final BONUS_XL counts as 4 in TargetCount, giving 31 targets from 28 firing steps.
		l.Add(new MissionStep() {fireDelay = 2.0f, cannonId = 3, shotForce = 14f, shotAngle = 90, spin = new Vector3(15, 0, 0), targetType = TargetType.BONUS_XL }); 


        // The swap does not rewind currentIndex, so Reset decides whether GetNextStep restarts at
        // the pause step.
        steps = l;
	}
}
