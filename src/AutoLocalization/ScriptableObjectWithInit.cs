/*
 * Runs a subclass's Init at most once per instance, using a flag that InitIfNeeded checks before
 * calling Init.
 */
namespace AutoLocalization
{
    using UnityEngine;

    public class ScriptableObjectWithInit : ScriptableObject
    {
        private bool _isInitialized;

        /// <summary>
        /// まだ一回も初期化してなかったら初期化実行
        /// </summary>
        public void InitIfNeeded()
        {
            if (_isInitialized)
            {
                return;
            }

            Init();
            // The flag is set only after Init returns, so if Init throws, a later call tries
            // again.
            _isInitialized = true;
        }

        protected virtual void Init()
        {
        }
    }
}
