/*
 * Macro reached by typing Help in the debug console; both methods do nothing and return an empty
 * string.
 */
using UnityEngine;

public class PSDC_Help : PS_dMacroComment {
	public override string run(string comment) {
		return string.Empty;
	}

	public override string Help(string comment){
		return string.Empty;
	}
}
