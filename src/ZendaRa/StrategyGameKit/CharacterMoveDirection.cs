using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// 角色移动的方向类
    /// </summary>
	public class CharacterMoveDirection
	{
		/// <summary>
		/// 水平方向
		/// </summary>
		public Direction horizontalDirection;
		/// <summary>
		/// 垂直方向
		/// </summary>
		public Direction verticalDirection;
		
		public CharacterMoveDirection()
		{
		}

		/// <summary>
		/// The constructor sets nothing, so both axes hold the enum's zero value until Reset is
		/// called.
		/// </summary>
		public void Reset()
		{
			horizontalDirection = Direction.None;
			verticalDirection = Direction.None;
		}
	}
}
