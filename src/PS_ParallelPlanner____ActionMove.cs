/*
 * A planner action that moves its unit each time Run is called. The unit heads for one of three
 * things: the camera-relative direction of the virtual pad, the enemy of a named target set, or
 * the controlled character. Init must store the unit before Run. Go turns the unit on the flat
 * plane and steps it toward the point.
 */
using System;
using UnityEngine;

public class PS_ParallelPlanner____ActionMove : PS_ParallelPlanner____Action
{
	public enum TowardKind { None, Direction, Target, CtrlCharacter }
	public TowardKind Toward = TowardKind.None;
	public string Key = string.Empty;	// the PS_Targeter____Set ID (Target)
	public float Speed = 0f;
	public float StopDistance = 1.2f;

	PS_ParallelPlanner____MoveUnit pMU = null;

	public override bool canStart(PS_ParallelPlanner____MoveUnit _pMU)
	{
		return true;
	}

	public override void Init(PS_ParallelPlanner____MoveUnit _pMU, PS_ParallelPlanner____Plan _myPlan)
	{
		pMU = _pMU;
	}

	public override void Run()
	{
		switch (Toward)
		{
			case TowardKind.Direction:
				PS_VirtualKeyInput____ButtonBaseType dir = ((PS_VirtualKeyInput____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_VirtualKeyInput____PartMethod).Name]).get_Button("Direction");
				// A released pad or a negative Direction counts as no input, and the unit stays
				// put.
				if (!dir.State || dir.Direction < 0) return;
				// the pad's angle is seen from the camera
				float angle = (dir.Direction + Camera.main.transform.eulerAngles.y) * Mathf.Deg2Rad;
				// The aim point is 10 units out with no stop distance, so the unit walks while the
				// pad is held. Example: Direction 90 with camera yaw 0 gives π/2, sin 1 and cos 0,
				// which is a move along +X.
				Go(pMU.Position + new Vector3((float)Math.Sin(angle), 0, (float)Math.Cos(angle)) * 10f, 0f);
				break;
			case TowardKind.Target:
				PS_muRelationship____MoveUnit target = pMU.GetComponent<PS_Targeter____MoveUnit>().get_TargetSet(Key).targetedEnemy;
				if (target != null) Go(target.Position, StopDistance);
				break;
			case TowardKind.CtrlCharacter:
				PS_cLoader_fSS____CtrlCharacter ctrl = PS_cLoader_fSS____PartMethod.My.FindCtrlCharacter();
				if (ctrl != null) Go(ctrl.Position, StopDistance);
				break;
		}
	}

	// faces the spot and walks to it at Speed, stopping _stop short of it
	void Go(Vector3 _to, float _stop)
	{
		Vector3 d = _to - pMU.Position;
		d.y = 0;
		if (d.magnitude < 0.01f) return;
		pMU.transform.eulerAngles = new Vector3(0, (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		// Example: Speed 3 at deltaTime 1/30 gives 0.1. At 1.25 from the target with StopDistance
		// 1.2, the step is min(0.1, 0.05) = 0.05. Inside the stop distance the step is not
		// positive, so the unit only turns.
		float step = Math.Min(Speed * Time.deltaTime, d.magnitude - _stop);
		if (step > 0) pMU.transform.position = pMU.Position + d.normalized * step;
	}
}
