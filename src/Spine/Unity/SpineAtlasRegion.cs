/*
 * Property attribute that only stores the name of another field, empty by default, for an
 * inspector drawer to read.
 */
using UnityEngine;

namespace Spine.Unity
{
	public class SpineAtlasRegion : PropertyAttribute
	{
		public string atlasAssetField;

		public SpineAtlasRegion(string atlasAssetField = "")
		{
			this.atlasAssetField = atlasAssetField;
		}
	}
}
