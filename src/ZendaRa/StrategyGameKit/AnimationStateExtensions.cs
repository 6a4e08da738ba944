using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
	/// <summary>
	/// Extension to get a string for an AnimationState.
	/// </summary>
	public static class AnimationStateExtensions
	{
		/// <summary>
		/// Keyed by the numeric enum value, so every member must have a distinct number; Add throws
		/// on an alias and the type then fails to initialise.
		/// </summary>
		private static Dictionary<int, string> animationStatesAsStrings;
		
		/// <summary>
		/// Builds an internal Dictionary using the ids and names in the AnimationState Enum for fast access via the extension.
		/// </summary>
		static AnimationStateExtensions()
		{
			animationStatesAsStrings = new Dictionary<int, string>();
			
			foreach (AnimationState animationState in Enum.GetValues(typeof(AnimationState)))
			{
				animationStatesAsStrings.Add((int)animationState, Enum.GetName(typeof(AnimationState), animationState));
			}
		}
		
		/// <summary>
		/// This is great for Mecanim animation parameter assignment.  Just use this and call Animator.SetBool(state.ToString(), true);
		/// </summary>
		public static string AsString(this AnimationState state)
		{
			// Throws KeyNotFoundException for any value cast to AnimationState that has no named
			// member.
			return animationStatesAsStrings[(int)state];
		}
	}
}
