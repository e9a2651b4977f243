/*
 * Runs coroutines for classes that are not MonoBehaviours, such as Main and TabMain, on the one
 * instance the plug-in adds to its GameObject.
 */
using System.Collections;
using UnityEngine;

namespace Quasar_Menu.Utils
{
    public class CoroutineManager : MonoBehaviour
    {
        public static CoroutineManager instance;

        private void Awake()
        {
            instance = this;
        }

        public static Coroutine RunCoroutine(IEnumerator enumerator)
        {
            return instance.StartCoroutine(enumerator);
        }
    }
}
