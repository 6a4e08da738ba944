using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
	/// <summary>
	/// Ai basic input.
	/// </summary>
	public class AIBasicInput : BaseInput
	{
	
		/// <summary>
		/// Nothing is overridden, so every axis reads 0 and every button reads Idle.
		/// </summary>
		public AIBasicInput()
		{
		}
	}
}
