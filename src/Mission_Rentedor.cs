/*
 * Builds a mission that, after a lone opening shot from cannon 1, cycles cannons 0, 1 and 2 in
 * order, every step at force 12, angle 90 and fireDelay 1 except the 2 on the first. Unlike the
 * other fixed lists it has no justDelay opening step and puts its BONUS_XL targets early rather
 * than at the end. With justDelay unset on all 31 steps and four of them BONUS_XL, TargetCount
 * returns 31 + 4 × 3 = 43. The list replaces steps only once it is fully built.
 */
using System.Collections.Generic;
using UnityEngine;

public class Mission_Rentedor : MissionBase {
	public Mission_Rentedor() {
	}
	
	public override void Init() {

		var l = new List<MissionStep> {}; 


		// The opening step is the only one with ignoreGravity and no spin set, and it is a
		// BONUS_XL on cannon 1 with fireDelay 2.
		l.Add(new MissionStep() {fireDelay = 2f, cannonId = 1, shotForce = 12f, shotAngle = 90, targetType = TargetType.BONUS_XL, ignoreGravity = true}); 


		// Each trio gives cannon 0 y spin 15, cannon 1 y spin -15 and cannon 2 spin -15 on all
		// three axes; every later trio repeats these values.
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 0, shotForce = 12f, shotAngle = 90, spin = new Vector3(0, 15, 0), targetType = TargetType.BONUS}); 
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 1, shotForce = 12f, shotAngle = 90, spin = new Vector3(0, -15, 0), targetType = TargetType.BONUS}); 
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 2, shotForce = 12f, shotAngle = 90, spin = new Vector3(-15, -15, -15), targetType = TargetType.BONUS}); 


		// From here the cannon 0 step carries a BONUS_XL, adding 3 extra to TargetCount each time;
		// this holds for three trios in a row.
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 0, shotForce = 12f, shotAngle = 90, spin = new Vector3(0, 15, 0), targetType = TargetType.BONUS_XL}); 
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 1, shotForce = 12f, shotAngle = 90, spin = new Vector3(0, -15, 0), targetType = TargetType.BONUS}); 		
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 2, shotForce = 12f, shotAngle = 90, spin = new Vector3(-15, -15, -15), targetType = TargetType.BONUS}); 




		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 0, shotForce = 12f, shotAngle = 90, spin = new Vector3(0, 15, 0), targetType = TargetType.BONUS_XL}); 
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 1, shotForce = 12f, shotAngle = 90, spin = new Vector3(0, -15, 0), targetType = TargetType.BONUS}); 		
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 2, shotForce = 12f, shotAngle = 90, spin = new Vector3(-15, -15, -15), targetType = TargetType.BONUS}); 

		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 0, shotForce = 12f, shotAngle = 90, spin = new Vector3(0, 15, 0), targetType = TargetType.BONUS_XL}); 
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 1, shotForce = 12f, shotAngle = 90, spin = new Vector3(0, -15, 0), targetType = TargetType.BONUS}); 		
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 2, shotForce = 12f, shotAngle = 90, spin = new Vector3(-15, -15, -15), targetType = TargetType.BONUS}); 

		// The remaining six trios are identical and all plain BONUS, so they add 18 to TargetCount
		// with no BONUS_XL extra.
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 0, shotForce = 12f, shotAngle = 90, spin = new Vector3(0, 15, 0), targetType = TargetType.BONUS}); 
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 1, shotForce = 12f, shotAngle = 90, spin = new Vector3(0, -15, 0), targetType = TargetType.BONUS}); 		
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 2, shotForce = 12f, shotAngle = 90, spin = new Vector3(-15, -15, -15), targetType = TargetType.BONUS}); 

		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 0, shotForce = 12f, shotAngle = 90, spin = new Vector3(0, 15, 0), targetType = TargetType.BONUS}); 
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 1, shotForce = 12f, shotAngle = 90, spin = new Vector3(0, -15, 0), targetType = TargetType.BONUS}); 		
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 2, shotForce = 12f, shotAngle = 90, spin = new Vector3(-15, -15, -15), targetType = TargetType.BONUS}); 

		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 0, shotForce = 12f, shotAngle = 90, spin = new Vector3(0, 15, 0), targetType = TargetType.BONUS}); 
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 1, shotForce = 12f, shotAngle = 90, spin = new Vector3(0, -15, 0), targetType = TargetType.BONUS}); 		
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 2, shotForce = 12f, shotAngle = 90, spin = new Vector3(-15, -15, -15), targetType = TargetType.BONUS}); 

		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 0, shotForce = 12f, shotAngle = 90, spin = new Vector3(0, 15, 0), targetType = TargetType.BONUS}); 
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 1, shotForce = 12f, shotAngle = 90, spin = new Vector3(0, -15, 0), targetType = TargetType.BONUS}); 		
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 2, shotForce = 12f, shotAngle = 90, spin = new Vector3(-15, -15, -15), targetType = TargetType.BONUS}); 

		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 0, shotForce = 12f, shotAngle = 90, spin = new Vector3(0, 15, 0), targetType = TargetType.BONUS}); 
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 1, shotForce = 12f, shotAngle = 90, spin = new Vector3(0, -15, 0), targetType = TargetType.BONUS}); 		
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 2, shotForce = 12f, shotAngle = 90, spin = new Vector3(-15, -15, -15), targetType = TargetType.BONUS}); 

		// The last trio ends the list on cannon 2, not on a closing BONUS_XL as in the easy,
		// medium and hard missions.
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 0, shotForce = 12f, shotAngle = 90, spin = new Vector3(0, 15, 0), targetType = TargetType.BONUS}); 
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 1, shotForce = 12f, shotAngle = 90, spin = new Vector3(0, -15, 0), targetType = TargetType.BONUS}); 		
		l.Add(new MissionStep() {fireDelay = 1f, cannonId = 2, shotForce = 12f, shotAngle = 90, spin = new Vector3(-15, -15, -15), targetType = TargetType.BONUS}); 


        // With 31 entries at fireDelay 1 or 2, the fireDelay values sum to 32; as in the other
        // lists, currentIndex is not rewound here.
        steps = l;
	}
}
