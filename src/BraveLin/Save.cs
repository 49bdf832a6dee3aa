/*
 * Saver<T> hides storage behind Value: each read calls Load, and each write calls Save and then
 * raises OnValueChanged, so nothing is cached. IntSaver stores an int under KEY through SaveUtil.
 */
using System;
using UnityEngine;

namespace BraveLin
{
    [Serializable]
    public class IntSaver : Saver<int>
    {
        protected override int Load()
        {
           return  SaveUtil.GetInt(KEY,defaultValue);
        }

        protected override void Save(int t)
        {
            SaveUtil.SetInt(KEY,t);
        }
    }
    [Serializable]
    public abstract class Saver<T>
    {
        /// <summary>
        /// The empty handler lets the setter raise the event when there are no subscribers.
        /// </summary>
        public event Action<T> OnValueChanged = delegate (T a) { };
        public string KEY = "This is key";
        public T defaultValue;
       
        public T Value
        {
            get
            {
                return Load();
            }
            set
            {
                Save(value);
                OnValueChanged(value);
            }
        }
        protected abstract void Save(T t);
        protected abstract T Load();

    }

}
