/*
 * Builds the medium mission's step list: a 1.0 justDelay pause, then 27 firing steps that run
 * mostly in pairs or trios where the first shots have fireDelay 0 and the last carries a delay of
 * 1.5 to 2.0. It draws on a wider set of cannons than the other fixed lists, using 10 to 14
 * alongside 0 to 5, the side cannons 16 to 19 and the force-22 cannons 7 and 8. The list only
 * becomes visible through steps after the last Add.
 */
using System.Collections.Generic;
using UnityEngine;

public class Mission_Medium : MissionBase {
	public Mission_Medium() {
	}
	
	public override void Init() {

		var l = new List<MissionStep> {}; 

		// This pause is twice the 0.5 used by the easy and hard lists and is excluded from
		// TargetCount.
		l.Add(new MissionStep() {justDelay = 1f}); 

		// Angles 98 and 82 sit symmetric around 90 with opposite y spin of 10.
		l.Add(new MissionStep() {fireDelay = 0f, cannonId = 0, shotForce = 12, shotAngle = 98, spin = new Vector3(0, 10, 0), targetType = TargetType.BONUS}); 
		l.Add(new MissionStep() {fireDelay = 2.0f, cannonId = 4, shotForce = 12, shotAngle = 82, spin = new Vector3(0, -10, 0), targetType = TargetType.BONUS }); 

		l.Add(new MissionStep() {fireDelay = 0f, cannonId = 16, shotForce = 6, shotAngle = 00, spin = new Vector3(0, -12, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 
		l.Add(new MissionStep() {fireDelay = 2.0f, cannonId = 17, shotForce = 6, shotAngle = 180, spin = new Vector3(0, 12, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 


		// Cannons 10 to 13 fire without spin; the second pair raises force from 12 to 14.
		l.Add(new MissionStep() {fireDelay = 0f, cannonId = 10, shotForce = 12, shotAngle = 82, spin = new Vector3(0, 0, 0), targetType = TargetType.BONUS }); 
		l.Add(new MissionStep() {fireDelay = 1.5f, cannonId = 13, shotForce = 12, shotAngle = 98, spin = new Vector3(0, 0, 0), targetType = TargetType.BONUS }); 

		l.Add(new MissionStep() {fireDelay = 0f, cannonId = 12, shotForce = 14, shotAngle = 100, spin = new Vector3(0, 0, 0), targetType = TargetType.BONUS }); 
		l.Add(new MissionStep() {fireDelay = 2.0f, cannonId = 11, shotForce = 14, shotAngle = 80, spin = new Vector3(0, 0, 0), targetType = TargetType.BONUS }); 


		// Here 19 fires before 18, but the angles stay tied to the cannon: 180 for 19, 0 for 18.
		l.Add(new MissionStep() {fireDelay = 0f, cannonId = 19, shotForce = 6, shotAngle = 180, spin = new Vector3(0, -12, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 
		l.Add(new MissionStep() {fireDelay = 1.5f, cannonId = 18, shotForce = 6, shotAngle = 0, spin = new Vector3(0, 12, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 


		// Cannon 14 fires alone, the only unpaired step before the closing BONUS_XL.
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 14, shotForce = 14, shotAngle = 90, spin = new Vector3(0, 0, 0), targetType = TargetType.BONUS }); 


		l.Add(new MissionStep() {fireDelay =       0f, cannonId = 1, shotForce = 14f, shotAngle = 100,		spin = new Vector3(10, 0, 0), targetType = TargetType.BONUS }); 
		l.Add(new MissionStep() {fireDelay = 2.0f, cannonId = 4, shotForce = 14f, shotAngle = 80,		spin = new Vector3(10, 0, 0), targetType = TargetType.BONUS }); 


		// Three shots share x spin 10 with fireDelay 0 on the first two; cannon 3 gets force 14,
		// the others 12.
		l.Add(new MissionStep() {fireDelay = 0f, cannonId = 1, shotForce = 12f, shotAngle = 95,			spin = new Vector3(10, 0, 0), targetType = TargetType.BONUS}); 
		l.Add(new MissionStep() {fireDelay = 0f, cannonId = 3, shotForce = 14f, shotAngle = 90,		spin = new Vector3(10, 0, 0), targetType = TargetType.BONUS}); 
		l.Add(new MissionStep() {fireDelay = 1.5f, cannonId = 5, shotForce = 12f, shotAngle = 85,		spin = new Vector3(10, 0, 0), targetType = TargetType.BONUS }); 


		l.Add(new MissionStep() {fireDelay = 0f, cannonId = 19, shotForce = 6, shotAngle = 180, spin = new Vector3(0, -12, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 
		l.Add(new MissionStep() {fireDelay = 2.0f, cannonId = 18, shotForce = 6, shotAngle = 0, spin = new Vector3(0, 12, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 


		// This pair of cannons 7 and 8 is the one group whose first step has a nonzero fireDelay.
		l.Add(new MissionStep() {fireDelay = 1.5f, cannonId = 7, shotForce = 22, shotAngle = 150, spin = new Vector3(0, 0, 0), targetType = TargetType.BONUS }); 
		l.Add(new MissionStep() {fireDelay = 2.0f, cannonId = 8, shotForce = 22, shotAngle = 150, spin = new Vector3(0, 0, 0), targetType = TargetType.BONUS }); 

		l.Add(new MissionStep() {fireDelay = 0f, cannonId = 7, shotForce = 22, shotAngle = 150, spin = new Vector3(0, -12, 0), targetType = TargetType.BONUS }); 
		l.Add(new MissionStep() {fireDelay = 2.0f, cannonId = 8, shotForce = 22, shotAngle = 150, spin = new Vector3(0, 12, 0), targetType = TargetType.BONUS }); 



		// Cannons 10 and 11 return at force 12 and angle 90, now with x spin 10.
		l.Add(new MissionStep() {fireDelay = 0f, cannonId = 10, shotForce = 12, shotAngle = 90, spin = new Vector3(10, 0, 0), targetType = TargetType.BONUS}); 
		l.Add(new MissionStep() {fireDelay = 2.0f, cannonId = 11, shotForce = 12, shotAngle = 90, spin = new Vector3(10, 0, 0), targetType = TargetType.BONUS}); 

		l.Add(new MissionStep() {fireDelay = 0f, cannonId = 16, shotForce = 6, shotAngle = 00, spin = new Vector3(0, -12, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 
		l.Add(new MissionStep() {fireDelay = 1.75f, cannonId = 17, shotForce = 6, shotAngle = 180, spin = new Vector3(0, 12, 0), targetType = TargetType.BONUS, ignoreGravity = true}); 

		// Closing BONUS_XL counts as 4, so 27 firing steps give a TargetCount of 30.
		l.Add(new MissionStep() {fireDelay = 2.0f, cannonId = 3, shotForce = 13f, shotAngle = 90, spin = new Vector3(0, 0, 0), targetType = TargetType.BONUS_XL }); 



        // currentIndex is left as it was, so call Reset before stepping through the new list from
        // its start.
        steps = l;
	}
}
