/*
 * Gathers every PartMethod among its children at Awake and indexes them by simple type name.
 * Callers such as PicnicSystem.My.Loaded_Methods use that index. At Start it calls each one's
 * AllCreated after those of its listed dependencies. It forwards Update, LateUpdate and OnGUI to
 * the enabled per-frame ones in discovery order.
 */
using UnityEngine;
using System.Collections.Generic;

public class PicnicSystem : MonoBehaviour
{
	public static PicnicSystem My = null;

	public Dictionary<string, PS_PartMethod> Loaded_Methods = new Dictionary<string, PS_PartMethod>();

	PS_PartMethod[] methods = new PS_PartMethod[0];
	List<PS_PartMethod_Run> runs = new List<PS_PartMethod_Run>();

	#region Life_Cycle
	void Awake()
	{
		My = this;

		methods = GetComponentsInChildren<PS_PartMethod>();
		foreach (PS_PartMethod pm in methods)
		{
			pm.pSystem = this;
			// When two PartMethods have the same type, only the later one stays in the table.
			Loaded_Methods[pm.GetType().Name] = pm;

			PS_PartMethod_Run run = pm as PS_PartMethod_Run;
			if (run != null)
				runs.Add(run);
		}
	}

	void Start()
	{
		List<PS_PartMethod> created = new List<PS_PartMethod>();
		foreach (PS_PartMethod pm in methods)
			create(pm, created);
	}

	void Update()
	{
		foreach (PS_PartMethod_Run run in runs)
			if (run.enabled) run.once_Update();
	}

	void LateUpdate()
	{
		foreach (PS_PartMethod_Run run in runs)
			if (run.enabled) run.once_LateUpdate();
	}

	void OnGUI()
	{
		foreach (PS_PartMethod_Run run in runs)
			if (run.enabled) run.once_OnGUI();
	}
	#endregion

	// The PartMethods named in the attribute are created first.
	void create(PS_PartMethod _pm, List<PS_PartMethod> _created)
	{
		// Marking before recursing stops cycles: with A depending on B and B on A, B's AllCreated
		// runs before A's. Dependency names missing from the table are skipped.
		if (_created.Contains(_pm)) return;
		_created.Add(_pm);

		foreach (PS_Maker_of_PartMethodAttribute maker in _pm.GetType().GetCustomAttributes(typeof(PS_Maker_of_PartMethodAttribute), true))
		{
			foreach (string dependency in maker.dependencies)
			{
				if (Loaded_Methods.ContainsKey(dependency))
					create(Loaded_Methods[dependency], _created);
			}
		}

		_pm.AllCreated();
	}
}
