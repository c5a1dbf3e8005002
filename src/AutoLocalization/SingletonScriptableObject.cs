/*
 * Gives lazy access to the single asset of type T under the Resources folders, loading and
 * initialising it on the first read of Entity.
 */
namespace AutoLocalization
{
    using UnityEngine;

    public class SingletonScriptableObject<T> : ScriptableObjectWithInit where T : ScriptableObjectWithInit
    {
        private static T _entity;

        /// <summary>
        /// 静的なパブリックプロパティ
        /// </summary>
        public static T Entity
        {
            get
            {
                // どこからもアクセスされていなければ新規でロードする
                if (_entity == null)
                {
                    // An empty path loads every T from all Resources folders.
                    T[] loadedAssets = Resources.LoadAll<T>(string.Empty);
                    // With zero or several matches, only an error is logged and _entity stays
                    // null, so Entity returns null and the next read searches again.
                    if (loadedAssets.Length == 0)
                    {
                        Debug.LogError(typeof(T).ToString() + " is null!");
                    }
                    else if (loadedAssets.Length > 1)
                    {
                        Debug.LogError(typeof(T).ToString() + " is duplicate！");
                    }
                    else
                    {
                        _entity = loadedAssets[0];
                        _entity.InitIfNeeded();
                    }
                }

                return _entity;
            }
        }
    }
}
