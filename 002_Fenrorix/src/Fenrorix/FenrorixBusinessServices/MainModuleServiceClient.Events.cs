/*
 * Exposes completion events for the asynchronous calls of the main module service client, one
 * event per service operation, each with custom add and remove accessors. Every accessor passes
 * its own backing field by reference to one of two shared generic helpers. These helpers update
 * the field without a lock, retrying a compare-and-swap until no other thread has changed it in
 * between, so concurrent subscriptions and unsubscriptions don't lose handlers.
 */
namespace Fenrorix.FenrorixBusinessServices {
    using System;
    using System.Threading;
    
    
    public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<IMainModuleService>, IMainModuleService {
        
        /// <summary>
        /// Adds value to the multicast delegate held in handler. It snapshots the field, builds a
        /// new combined delegate from the snapshot, and stores it only if the field still holds
        /// that snapshot; otherwise it retries with the newer value. Delegates are immutable, so a
        /// failed attempt leaves nothing to undo.
        /// </summary>
        private static void CombineCompletedHandler<T>(ref System.EventHandler<T> handler, System.EventHandler<T> value) where T : System.EventArgs {
            // Read once before the loop; later passes reuse the value CompareExchange returned,
            // which is what the field held at that swap attempt.
            System.EventHandler<T> current = handler;
            System.EventHandler<T> previous;
            do {
                previous = current;
                // Combine returns value itself when previous is null (the first subscriber) and
                // previous unchanged when value is null. Adding the same handler twice puts it in
                // the invocation list twice.
                System.EventHandler<T> combined = (System.EventHandler<T>)Delegate.Combine(previous, value);
                // CompareExchange writes combined only if handler still equals previous, and
                // returns what it found either way. Example: this thread reads H0, but another
                // thread stores H1 first; the call returns H1, the loop sees H1 differs from H0,
                // and the next pass combines into H1, so the other thread's handler is kept.
                current = Interlocked.CompareExchange(ref handler, combined, previous);
            } while (current != previous);
        }
        
        /// <summary>
        /// Counterpart of the combine helper for unsubscription, using the same snapshot, rebuild
        /// and swap loop so a concurrent add or remove is not overwritten.
        /// </summary>
        private static void RemoveCompletedHandler<T>(ref System.EventHandler<T> handler, System.EventHandler<T> value) where T : System.EventArgs {
            System.EventHandler<T> current = handler;
            System.EventHandler<T> previous;
            do {
                previous = current;
                // Remove drops the last occurrence of value from the invocation list. If value is
                // absent, the list comes back unchanged, and removing the only handler yields
                // null, leaving the event with no subscribers.
                System.EventHandler<T> remaining = (System.EventHandler<T>)Delegate.Remove(previous, value);
                // The loop ends only when the swap succeeded against the snapshot this pass was
                // built from.
                current = Interlocked.CompareExchange(ref handler, remaining, previous);
            } while (current != previous);
        }
        
        /// <summary>
        /// Passing the field by reference lets the helper read and swap the field itself rather
        /// than a copy of its current delegate.
        /// </summary>
        public event System.EventHandler<GetUserDetailsCompletedEventArgs> GetUserDetailsCompleted {
            add { CombineCompletedHandler(ref getUserDetailsCompletedHandler, value); }
            remove { RemoveCompletedHandler(ref getUserDetailsCompletedHandler, value); }
        }
        
        /// <summary>
        /// This event, like DisableEREAccountCompleted, carries plain AsyncCompletedEventArgs
        /// because the operation reports only completion, error or cancellation, with no result
        /// value.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RegisterNewEREAccountCompleted {
            add { CombineCompletedHandler(ref registerNewEREAccountCompletedHandler, value); }
            remove { RemoveCompletedHandler(ref registerNewEREAccountCompletedHandler, value); }
        }
        
        public event System.EventHandler<GetEREAccountInformationCompletedEventArgs> GetEREAccountInformationCompleted {
            add { CombineCompletedHandler(ref getEREAccountInformationCompletedHandler, value); }
            remove { RemoveCompletedHandler(ref getEREAccountInformationCompletedHandler, value); }
        }
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DisableEREAccountCompleted {
            add { CombineCompletedHandler(ref disableEREAccountCompletedHandler, value); }
            remove { RemoveCompletedHandler(ref disableEREAccountCompletedHandler, value); }
        }
        
        public event System.EventHandler<GetPersonRoleInformationCompletedEventArgs> GetPersonRoleInformationCompleted {
            add { CombineCompletedHandler(ref getPersonRoleInformationCompletedHandler, value); }
            remove { RemoveCompletedHandler(ref getPersonRoleInformationCompletedHandler, value); }
        }

        public event System.EventHandler<ParseIndexCompletedEventArgs> ParseIndexCompleted {
            add { CombineCompletedHandler(ref parseIndexCompletedHandler, value); }
            remove { RemoveCompletedHandler(ref parseIndexCompletedHandler, value); }
        }

        public event System.EventHandler<ParseIndexSummaryCompletedEventArgs> ParseIndexSummaryCompleted {
            add { CombineCompletedHandler(ref parseIndexSummaryCompletedHandler, value); }
            remove { RemoveCompletedHandler(ref parseIndexSummaryCompletedHandler, value); }
        }

        public event System.EventHandler<ServiceCheckCompletedEventArgs> ServiceCheckCompleted {
            add { CombineCompletedHandler(ref serviceCheckCompletedHandler, value); }
            remove { RemoveCompletedHandler(ref serviceCheckCompletedHandler, value); }
        }

        public event System.EventHandler<GetRemainingUsageCountCompletedEventArgs> GetRemainingUsageCountCompleted {
            add { CombineCompletedHandler(ref getRemainingUsageCountCompletedHandler, value); }
            remove { RemoveCompletedHandler(ref getRemainingUsageCountCompletedHandler, value); }
        }

        public event System.EventHandler<IsAvailableUsernameCompletedEventArgs> IsAvailableUsernameCompleted {
            add { CombineCompletedHandler(ref isAvailableUsernameCompletedHandler, value); }
            remove { RemoveCompletedHandler(ref isAvailableUsernameCompletedHandler, value); }
        }

        public event System.EventHandler<CreateCustomerProfileCompletedEventArgs> CreateCustomerProfileCompleted {
            add { CombineCompletedHandler(ref createCustomerProfileCompletedHandler, value); }
            remove { RemoveCompletedHandler(ref createCustomerProfileCompletedHandler, value); }
        }

        public event System.EventHandler<AddCreditCardPaymentProfileCompletedEventArgs> AddCreditCardPaymentProfileCompleted {
            add { CombineCompletedHandler(ref addCreditCardPaymentProfileCompletedHandler, value); }
            remove { RemoveCompletedHandler(ref addCreditCardPaymentProfileCompletedHandler, value); }
        }

        public event System.EventHandler<DeleteCreditCardPaymentProfileCompletedEventArgs> DeleteCreditCardPaymentProfileCompleted {
            add { CombineCompletedHandler(ref deleteCreditCardPaymentProfileCompletedHandler, value); }
            remove { RemoveCompletedHandler(ref deleteCreditCardPaymentProfileCompletedHandler, value); }
        }

        public event System.EventHandler<GetCreditCardPaymentProfilesCompletedEventArgs> GetCreditCardPaymentProfilesCompleted {
            add { CombineCompletedHandler(ref getCreditCardPaymentProfilesCompletedHandler, value); }
            remove { RemoveCompletedHandler(ref getCreditCardPaymentProfilesCompletedHandler, value); }
        }

        public event System.EventHandler<DeleteClientBySSNHashCompletedEventArgs> DeleteClientBySSNHashCompleted {
            add { CombineCompletedHandler(ref deleteClientBySSNHashCompletedHandler, value); }
            remove { RemoveCompletedHandler(ref deleteClientBySSNHashCompletedHandler, value); }
        }

        public event System.EventHandler<ResetPasswordCompletedEventArgs> ResetPasswordCompleted {
            add { CombineCompletedHandler(ref resetPasswordCompletedHandler, value); }
            remove { RemoveCompletedHandler(ref resetPasswordCompletedHandler, value); }
        }

        /// <summary>
        /// As with every accessor above, removing a handler that was never added leaves the event
        /// unchanged.
        /// </summary>
        public event System.EventHandler<RequestPasswordResetCompletedEventArgs> RequestPasswordResetCompleted {
            add { CombineCompletedHandler(ref requestPasswordResetCompletedHandler, value); }
            remove { RemoveCompletedHandler(ref requestPasswordResetCompletedHandler, value); }
        }
    }
}
