/*
 * Gives T one shared instance, created lazily through Instance. Instance checks for the instance
 * once outside the lock and again inside it, so only the first caller under contention constructs
 * it.
 */
namespace TalnoLia
{
    public class Singleton<T> where T : new()
    {
        public Singleton()
        {

        }

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new T();
                        }
                    }
                }

                return instance;
            }
        }

        private static T instance;
        private static object syncRoot = new object();
    }
}
