/*
 * Plain non-component class whose parameterless constructor does nothing.
 */
using UnityEngine;

public class ClearPlayerPrefs {

	public ClearPlayerPrefs()
	{
	}
}
