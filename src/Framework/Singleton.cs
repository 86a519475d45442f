/*
 * Process-wide lazy singleton: Instance makes the one T on first use, through T's own
 * (usually private) parameterless constructor.
 */
using System;

namespace Framework
{
    public class Singleton<T> where T : class
    {
        private static T instance;
        private static readonly object instanceLock = new object();

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (instanceLock)
                    {
                        if (instance == null)
                        {
                            instance = (T)Activator.CreateInstance(typeof(T), true);
                        }
                    }
                }
                return instance;
            }
        }
    }
}
