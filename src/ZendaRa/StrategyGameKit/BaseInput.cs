using UnityEngine;


namespace ZendaRa.StrategyGameKit
{
	/// <summary>
	/// Base input.
	/// </summary>
	public class BaseInput:MonoBehaviour
	{
		
		/// <summary>
		/// Defaults report no input: axes return 0 and buttons return Idle. Subclasses override
		/// only the controls they drive.
		/// </summary>
		public BaseInput()
		{
		}

		/// <summary>
		/// Gets the horizontal axis. Analog device response, may need a filter.
		/// </summary>
		/// <value>The horizontal axis.</value>
		public virtual float HorizontalAxis {
			get{return 0;}
		}
		/// <summary>
		/// Gets the horizontal axis digital (PC).
		/// </summary>
		/// <value>The horizontal axis digital.</value>
		public virtual int HorizontalAxisDigital {
			get{ return 0;}
		}

		/// <summary>
		/// Gets the state of the horizontal axis.
		/// </summary>
		/// <value>The state of the horizontal axis.</value>
		public virtual ButtonState HorizontalAxisState {
			get{ return ButtonState.Idle;}
		}

		/// <summary>
		/// Gets the vertical axis, analog response
		/// </summary>
		/// <value>The vertical axis.</value>
		public virtual float VerticalAxis {
			get{ return 0;}
		}
		
		/// <summary>
		/// Gets the vertical axis digital response, pc only
		/// </summary>
		/// <value>The vertical axis digital.</value>
		public virtual int VerticalAxisDigital {
			get{ return 0;}
		}
		
		/// <summary>
		/// Gets the state of the vertical axis.
		/// </summary>
		/// <value>The state of the vertical axis.</value>
		public virtual ButtonState VerticalAxisState {
			get{ return ButtonState.Idle;}
		}
		

		
		/// <summary>
		/// Gets the state of the jump button.
		/// </summary>
		/// <value>The state of the jump button.</value>
		public virtual ButtonState JumpButton {
			get{ return ButtonState.Idle;}
		}
		
		/// <summary>
		/// Gets the state of the run button.
		/// </summary>
		/// <value>The state of the run button.</value>
		public virtual ButtonState RunButton {
			get{ return ButtonState.Idle;}
		}
		
		/// <summary>
		/// Gets the state of the action button.
		/// </summary>
		/// <value>The state of the action button.</value>
		public virtual ButtonState ActionButton {
			get{ return ButtonState.Idle;}
		}


	}
}
