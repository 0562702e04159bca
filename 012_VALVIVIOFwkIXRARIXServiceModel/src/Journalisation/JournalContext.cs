/*
 * Per-call WCF extension that holds the JournalManager for the current operation. Current lazily
 * adds the extension to OperationContext.Current, and adding it makes WCF call Attach, which
 * builds the manager from the host namespace, the incoming action and the request message.
 */
using System.ServiceModel;

namespace VALVIVIO.Fwk.IXRARIX.ServiceModel.Journalisation
{
	public class JournalContext : IExtension<OperationContext>
	{
		private JournalManager mJournal;

		public JournalContext()
		{
		}

		public JournalManager Journal
		{
			get { return mJournal; }
		}

		/// <summary>
		/// Returns null outside a service call; inside one it returns the same instance for the
		/// whole operation.
		/// </summary>
		public static JournalContext Current
		{
			get
			{
				if (OperationContext.Current != null) {
					if (OperationContext.Current.Extensions.Find<JournalContext>() == null) {
						OperationContext.Current.Extensions.Add(new JournalContext());
					}
					return OperationContext.Current.Extensions.Find<JournalContext>();
				} else {
					return null;
				}
			}
		}

		public void Attach(OperationContext owner)
		{
			mJournal = new JournalManager(owner.Host.Description.Namespace, owner.IncomingMessageHeaders.Action, owner.RequestContext.RequestMessage);
		}

		public void Detach(OperationContext owner)
		{

		}

	}
}
