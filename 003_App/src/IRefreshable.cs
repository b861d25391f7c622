        /*
         * Internal contract for any type that offers a parameterless, result-free Refresh
         * operation.
         */
        namespace App {
        internal interface IRefreshable {
        void Refresh();
        }
        }
