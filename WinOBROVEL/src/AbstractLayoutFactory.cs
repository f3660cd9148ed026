/*
 * Holds the mediator that each concrete factory copies into every Layout it creates.
 */
using OBROVEL;
using OBROVEL.Core;

namespace WinOBROVEL {
	public abstract class AbstractLayoutFactory: ILayoutFactory {
		protected Mediator _mediator;
		
		public abstract Layout Create();
		
		public Mediator mediator {
			set { _mediator = value; }
		}
	}
}
