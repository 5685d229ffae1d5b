using System;
using System.Collections.Generic;

namespace LanvoVan.JALVOZO
{
	/// <summary>
	/// Creates a subscription for the Fill feed.
	/// A Dispatcher is required to process events asynchronously.
	/// </summary>
	public sealed class FillsSubscription :
		Subscription,
		IFillSubscriptionObserver
	{
		private string m_siteOrderKey;
		private bool m_filterBySOK;
		private bool m_realFills;
		private InternalFillsSubscription m_internalFillsSubscription;

		/// <summary>
		/// Starts with no site order key; with filterBySOK set, keys come later through
		/// AddSOKFilter.
		/// </summary>
		internal FillsSubscription(
			Session session,
			Dispatcher dispatcher,
			bool filterBySOK,
			bool realFills)
			: base(session, dispatcher)
		{
			m_siteOrderKey = null;
			m_filterBySOK = filterBySOK;
			m_realFills = realFills;
		}

		internal FillsSubscription(
			Session session,
			Dispatcher dispatcher,
			string siteOrderKey)
			: base(session, dispatcher)
		{
			// A single key always turns filtering on and real fills off.
			m_siteOrderKey = siteOrderKey;
			m_filterBySOK = true;
			m_realFills = false;
		}

		public FillsSubscription(
			Session session,
			Dispatcher dispatcher)
			: base(session, dispatcher)
		{
			// The public form takes every fill, unfiltered, with real fills on.
			m_siteOrderKey = null;
			m_filterBySOK = false;
			m_realFills = true;
		}

		internal void AddSOKFilter(string siteOrderKey)
		{
			// Only valid between Start and Stop: the internal subscription is created in StartImpl
			// and cleared in StopImpl.
			m_internalFillsSubscription.AddSOKFilter(siteOrderKey);
		}

		internal void RemoveSOKFilter(string siteOrderKey)
		{
			m_internalFillsSubscription.RemoveSOKFilter(siteOrderKey);
		}

		internal void Reset()
		{
			m_internalFillsSubscription.Reset();
		}

		#region IFillSubscriptionObserver subscribers

		/* Issues the FillAdded callback on or off the Dispatcher thread. */

		private EventHandler<FillAddedEventArgs> FillAdded_handlers;

		internal void raise_FillAdded(object sender, FillAddedEventArgs args)
		{
			// Null means no handler is registered, and the event is dropped.
			if (this.FillAdded_handlers != null)
			{
				// Delegates are immutable, so this local copy fixes the handler list for this
				// raise even if handlers are added or removed meanwhile.
				EventHandler<FillAddedEventArgs> handler = this.FillAdded_handlers;

				// Without the try-catch path, a throwing handler stops the remaining handlers and
				// the exception reaches the caller.
				if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
				{
					handler(sender, args);
				}
				else
				{
					//invoke the handlers one by one in a try-catch block so
					//that when the callback handler throws an exception it
					//does not break the message loop
					Delegate[] invocations = handler.GetInvocationList();
					// Handlers run in subscription order, each in its own try block.
					for (int i = 0; i <invocations.Length; i++)
					{
						EventHandler<FillAddedEventArgs> invocation = (EventHandler<FillAddedEventArgs>)invocations[i];
						try
						{
							invocation(sender, args);
						}
						catch (Exception e)
						{
							// An exception is swallowed unless the manager asks for a rethrow;
							// then it is logged and later handlers are skipped.
							if (ExceptionManager.ShouldRethrowException(Session, e))
							{
								Log._LogError_114096_exception_event_handler(e);
								// A bare throw keeps the handler's original stack trace.
								throw;
							}
						}
					}
				}
			}
		}
		/* Issues the FillAmended callback on or off the Dispatcher thread. */

		private EventHandler<FillAmendedEventArgs> FillAmended_handlers;

		internal void raise_FillAmended(object sender, FillAmendedEventArgs args)
		{
			// Same dispatch and exception rules as raise_FillAdded.
			if (this.FillAmended_handlers != null)
			{
				EventHandler<FillAmendedEventArgs> handler = this.FillAmended_handlers;

				if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
				{
					handler(sender, args);
				}
				else
				{
					//invoke the handlers one by one in a try-catch block so
					//that when the callback handler throws an exception it
					//does not break the message loop
					Delegate[] invocations = handler.GetInvocationList();
					for (int i = 0; i <invocations.Length; i++)
					{
						EventHandler<FillAmendedEventArgs> invocation = (EventHandler<FillAmendedEventArgs>)invocations[i];
						try
						{
							invocation(sender, args);
						}
						catch (Exception e)
						{
							if (ExceptionManager.ShouldRethrowException(Session, e))
							{
								Log._LogError_114096_exception_event_handler(e);
								throw;
							}
						}
					}
				}
			}
		}
		/* Issues the FillDeleted callback on or off the Dispatcher thread. */

		private EventHandler<FillDeletedEventArgs> FillDeleted_handlers;

		internal void raise_FillDeleted(object sender, FillDeletedEventArgs args)
		{
			// Same dispatch and exception rules as raise_FillAdded.
			if (this.FillDeleted_handlers != null)
			{
				EventHandler<FillDeletedEventArgs> handler = this.FillDeleted_handlers;

				if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
				{
					handler(sender, args);
				}
				else
				{
					//invoke the handlers one by one in a try-catch block so
					//that when the callback handler throws an exception it
					//does not break the message loop
					Delegate[] invocations = handler.GetInvocationList();
					for (int i = 0; i <invocations.Length; i++)
					{
						EventHandler<FillDeletedEventArgs> invocation = (EventHandler<FillDeletedEventArgs>)invocations[i];
						try
						{
							invocation(sender, args);
						}
						catch (Exception e)
						{
							if (ExceptionManager.ShouldRethrowException(Session, e))
							{
								Log._LogError_114096_exception_event_handler(e);
								throw;
							}
						}
					}
				}
			}
		}
		/* Issues the FillListStart callback on or off the Dispatcher thread. */

		private EventHandler<FillListEventArgs> FillListStart_handlers;

		internal void raise_FillListStart(object sender, FillListEventArgs args)
		{
			// Same dispatch and exception rules as raise_FillAdded.
			if (this.FillListStart_handlers != null)
			{
				EventHandler<FillListEventArgs> handler = this.FillListStart_handlers;

				if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
				{
					handler(sender, args);
				}
				else
				{
					//invoke the handlers one by one in a try-catch block so
					//that when the callback handler throws an exception it
					//does not break the message loop
					Delegate[] invocations = handler.GetInvocationList();
					for (int i = 0; i <invocations.Length; i++)
					{
						EventHandler<FillListEventArgs> invocation = (EventHandler<FillListEventArgs>)invocations[i];
						try
						{
							invocation(sender, args);
						}
						catch (Exception e)
						{
							if (ExceptionManager.ShouldRethrowException(Session, e))
							{
								Log._LogError_114096_exception_event_handler(e);
								throw;
							}
						}
					}
				}
			}
		}
		/* Issues the FillListEnd callback on or off the Dispatcher thread. */

		private EventHandler<FillListEventArgs> FillListEnd_handlers;

		internal void raise_FillListEnd(object sender, FillListEventArgs args)
		{
			// Same dispatch and exception rules as raise_FillAdded.
			if (this.FillListEnd_handlers != null)
			{
				EventHandler<FillListEventArgs> handler = this.FillListEnd_handlers;

				if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
				{
					handler(sender, args);
				}
				else
				{
					//invoke the handlers one by one in a try-catch block so
					//that when the callback handler throws an exception it
					//does not break the message loop
					Delegate[] invocations = handler.GetInvocationList();
					for (int i = 0; i <invocations.Length; i++)
					{
						EventHandler<FillListEventArgs> invocation = (EventHandler<FillListEventArgs>)invocations[i];
						try
						{
							invocation(sender, args);
						}
						catch (Exception e)
						{
							if (ExceptionManager.ShouldRethrowException(Session, e))
							{
								Log._LogError_114096_exception_event_handler(e);
								throw;
							}
						}
					}
				}
			}
		}
		/* Issues the FillBookDownload callback on or off the Dispatcher thread. */

		private EventHandler<FillBookDownloadEventArgs> FillBookDownload_handlers;

		internal void raise_FillBookDownload(object sender, FillBookDownloadEventArgs args)
		{
			// Same dispatch and exception rules as raise_FillAdded.
			if (this.FillBookDownload_handlers != null)
			{
				EventHandler<FillBookDownloadEventArgs> handler = this.FillBookDownload_handlers;

				if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
				{
					handler(sender, args);
				}
				else
				{
					//invoke the handlers one by one in a try-catch block so
					//that when the callback handler throws an exception it
					//does not break the message loop
					Delegate[] invocations = handler.GetInvocationList();
					for (int i = 0; i <invocations.Length; i++)
					{
						EventHandler<FillBookDownloadEventArgs> invocation = (EventHandler<FillBookDownloadEventArgs>)invocations[i];
						try
						{
							invocation(sender, args);
						}
						catch (Exception e)
						{
							if (ExceptionManager.ShouldRethrowException(Session, e))
							{
								Log._LogError_114096_exception_event_handler(e);
								throw;
							}
						}
					}
				}
			}
		}

		/* Issues the Rollover callback on or off the Dispatcher thread. */
		private EventHandler<RolloverEventArgs> Rollover_handlers;

		internal void raise_Rollover(object sender, RolloverEventArgs args)
		{
			// Same dispatch and exception rules as raise_FillAdded.
			if (this.Rollover_handlers != null)
			{
				EventHandler<RolloverEventArgs> handler = this.Rollover_handlers;

				if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
				{
					handler(sender, args);
				}
				else
				{
					//invoke the handlers one by one in a try-catch block so
					//that when the callback handler throws an exception it
					//does not break the message loop
					Delegate[] invocations = handler.GetInvocationList();
					for (int i = 0; i <invocations.Length; i++)
					{
						EventHandler<RolloverEventArgs> invocation = (EventHandler<RolloverEventArgs>)invocations[i];
						try
						{
							invocation(sender, args);
						}
						catch (Exception e)
						{
							if (ExceptionManager.ShouldRethrowException(Session, e))
							{
								Log._LogError_114096_exception_event_handler(e);
								throw;
							}
						}
					}
				}
			}
		}

		/* Issues the ConfirmFillFailed callback on or off the Dispatcher thread. */
		private EventHandler<ConfirmFillFailedEventArgs> ConfirmFillFailed_handlers;

		internal void raise_ConfirmFillFailed(object sender, ConfirmFillFailedEventArgs args)
		{
			// Same dispatch and exception rules as raise_FillAdded.
			if (this.ConfirmFillFailed_handlers != null)
			{
				EventHandler<ConfirmFillFailedEventArgs> handler = this.ConfirmFillFailed_handlers;

				if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
				{
					handler(sender, args);
				}
				else
				{
					//invoke the handlers one by one in a try-catch block so
					//that when the callback handler throws an exception it
					//does not break the message loop
					Delegate[] invocations = handler.GetInvocationList();
					for (int i = 0; i <invocations.Length; i++)
					{
						EventHandler<ConfirmFillFailedEventArgs> invocation = (EventHandler<ConfirmFillFailedEventArgs>)invocations[i];
						try
						{
							invocation(sender, args);
						}
						catch (Exception e)
						{
							if (ExceptionManager.ShouldRethrowException(Session, e))
							{
								Log._LogError_114096_exception_event_handler(e);
								throw;
							}
						}
					}
				}
			}
		}

		#endregion IFillSubscriptionObserver subscribers

		#region Subscription implementation

		protected sealed override void StartImpl()
		{
			// This FillsSubscription is the observer, so feed events come back through the
			// IFillSubscriptionObserver methods below.
			InternalFillsSubscription internalFillsSubscription =
				new InternalFillsSubscription(this, Session, Dispatcher, m_filterBySOK, m_siteOrderKey, m_realFills);
			// The field is set before Start, so it is set even if Start throws and StopImpl can
			// still stop and dispose it.
			m_internalFillsSubscription = internalFillsSubscription;
			internalFillsSubscription.Start();
		}

		protected sealed override void StopImpl()
		{
			// A reference is taken before the field is cleared so the instance can still be
			// disposed afterwards.
			IDisposable disposable = m_internalFillsSubscription;

			// Stopped first, then disposed.
			m_internalFillsSubscription.Stop(false);
			m_internalFillsSubscription = null;

			if (disposable != null)
			{
                disposable.Dispose();
            }
		}

		void IFillSubscriptionObserver.OnFillAdded(Fill fill)
		{
			// Handlers receive this FillsSubscription as sender, not the internal subscription.
			FillAddedEventArgs args = new FillAddedEventArgs(fill);
			raise_FillAdded(this, args);

		}

		void IFillSubscriptionObserver.OnFillAmended(FillUpdateFlag flag, Fill newFill, Fill oldFill)
		{
			// The flag, new fill and old fill pass through unchanged.
			FillAmendedEventArgs args = new FillAmendedEventArgs(flag, newFill, oldFill);
			raise_FillAmended(this, args);

		}

		void IFillSubscriptionObserver.OnFillDeleted(Fill fill)
		{
			FillDeletedEventArgs args = new FillDeletedEventArgs(fill);
			raise_FillDeleted(this, args);

		}

		void IFillSubscriptionObserver.OnFillBookDownload(IList<Fill> fills)
		{
			// The whole downloaded list goes out in one event.
			FillBookDownloadEventArgs args = new FillBookDownloadEventArgs(fills);
			raise_FillBookDownload(this, args);

		}

		void IFillSubscriptionObserver.OnFillListStart(FeedConnectionKey feedConnectionKey)
		{
			// Start and end of a fill list each build their own args from the same connection key.
			FillListEventArgs args = new FillListEventArgs(feedConnectionKey);
			raise_FillListStart(this, args);
		}

		void IFillSubscriptionObserver.OnFillListEnd(FeedConnectionKey feedConnectionKey)
		{
			FillListEventArgs args = new FillListEventArgs(feedConnectionKey);
			raise_FillListEnd(this, args);
		}

		void IFillSubscriptionObserver.OnRollover(FeedConnectionKey feedConnectionKey, int sessionId, IList<Fill> disposedFills)
		{
			// The fills disposed by the rollover go to handlers with the connection key and
			// session id.
			RolloverEventArgs args = new RolloverEventArgs(feedConnectionKey, sessionId, disposedFills);
			raise_Rollover(this, args);
		}

		void IFillSubscriptionObserver.OnConfirmFillFailed(Fill fill, string message)
		{
			// The failed fill and its message go to handlers unchanged.
			ConfirmFillFailedEventArgs args = new ConfirmFillFailedEventArgs(fill, message);
			raise_ConfirmFillFailed(this, args);
		}

		#endregion Subscription implementation

	}
} //namespace
