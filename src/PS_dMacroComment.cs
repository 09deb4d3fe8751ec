/*
 * Base for debug macros; subclasses are found by the PSDC_ prefix.
 */
using UnityEngine;

public abstract class PS_dMacroComment
{
	public const string perfix = "PSDC_";

	abstract public string run(string comment);
	abstract public string Help(string comment);
}
