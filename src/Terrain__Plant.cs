/*
 * Adds nothing to its base, so it removes itself on Start.
 */
using UnityEngine;

public class Terrain__Plant : Terrain__rEBaseType{
}
