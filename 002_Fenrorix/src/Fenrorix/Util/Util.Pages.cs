namespace Fenrorix.Util
{
    /// <summary>A value shared by reference between threads; reads and writes are locked.</summary>
    public class Ref<T>
    {
        private T value;

        public Ref()
        {
        }

        public Ref(T value)
        {
            this.value = value;
        }

        public T Value
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }

        public T GetValue()
        {
            lock (this)
                return value;
        }

        public void SetValue(T value)
        {
            lock (this)
                this.value = value;
        }
    }
}
