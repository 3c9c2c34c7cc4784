using System;
using System.Collections.Generic;
namespace Karting.Logic
{
    /// <summary>
    /// One instance of each type per scene, made on the first GetBean.
    /// </summary>
    public class BeanFactory
    {
        private static readonly IDictionary<Type, object> beans = new Dictionary<Type, object>();

        public static T GetBean<T>() where T : new()
        {
            Type type = typeof(T);
            if (beans.ContainsKey(type))
            {
                return (T)beans[type];
            }
            T bean = new T();
            // Stored before Initialize, so a bean that asks for itself there gets this instance.
            beans.Add(type, bean);
            if (bean is IInitialize initialize)
            {
                initialize.Initialize();
            }
            return bean;
        }

        /// <summary>
        /// Drops every bean, so the next scene starts with fresh managers.
        /// </summary>
        public static void Clear()
        {
            beans.Clear();
        }
    }
}
