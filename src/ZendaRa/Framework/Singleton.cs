/*
 * Lazily creates one shared instance per type T through Activator, which may call a non-public
 * parameterless constructor.
 */
using System;

namespace ZendaRa
{
    public static class Singleton<T> where T : class
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = (T)Activator.CreateInstance(typeof(T), true);
                }
                return instance;
            }
        }
    }
}
