/*
 * Declares two I2.Loc contracts: one looks up a named parameter's value, the other loads a
 * UnityEngine.Object from a bundle path.
 */
using UnityEngine;

namespace I2.Loc
{
	public interface ILocalizationParamsManager
	{
		string GetParameterValue (string Param);
	}

	public interface IResourceManager_Bundles
	{
		T LoadFromBundle<T> (string path) where T: Object;
	}

}
