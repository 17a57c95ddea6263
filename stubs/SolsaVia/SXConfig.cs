// Stand-in for the SolsaVia config tables: a table is a JSON array of rows, parsed with LitJson
// and kept by each row's key.
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace SolsaVia
{
    public interface ITabItemWith1Key<TKey>
    {
        TKey GetKey1();
    }

    public class CCfg1KeyMgrTemplate<TMgr, TKey, TVo> : SXSingleton<TMgr>
        where TMgr : class, new()
        where TVo : ITabItemWith1Key<TKey>
    {
        protected Dictionary<TKey, TVo> m_ItemTable = new Dictionary<TKey, TVo>();

        /// <summary>
        /// Returns false, keeping the table empty, for a missing file.
        /// </summary>
        public virtual bool Init(TextAsset text)
        {
            if (text == null)
            {
                return false;
            }
            m_ItemTable = new Dictionary<TKey, TVo>();
            foreach (TVo vo in JsonMapper.ToObject<TVo[]>(text.text))
            {
                m_ItemTable[vo.GetKey1()] = vo;
            }
            return true;
        }

        /// <summary>
        /// Null (or the default) for a key that no row has.
        /// </summary>
        public TVo GetConfig(TKey key)
        {
            m_ItemTable.TryGetValue(key, out TVo vo);
            return vo;
        }
    }
}
