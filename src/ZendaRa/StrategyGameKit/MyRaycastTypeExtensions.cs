/*
 * Flag test: true when all bits of type are set in container; a type of zero always matches.
 */
using UnityEngine;


namespace ZendaRa.StrategyGameKit
{
	public static class MyRaycastTypeExtensions
	{
		public static bool Contains( this MyRaycastType container, MyRaycastType type)
		{
			if((container & type) == type)
			{
				return true;
			}
			return false;
		}
	}
}
