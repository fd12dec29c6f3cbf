/*
 * Orders Transform objects by name with string CompareTo; both arguments must be Transforms.
 */
using System;
using System.Collections;
using UnityEngine;

public class GameObjectNameComparer : IComparer
{
	int IComparer.Compare(object a, object b)
	{
        return ((Transform)a).name.CompareTo(((Transform)b).name);
	}
}
