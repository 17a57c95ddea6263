// Stand-in for SXChannel's ChannelManager: it reads the channel table named at Init from
// Resources, if there is one. No channel table is shipped.
using SolsaVia;
using UnityEngine;

namespace SXChannel
{
    public class ChannelManager : SXSingleton<ChannelManager>
    {
        public TextAsset Config { get; private set; }

        public void Init(string configPath)
        {
            Config = Resources.Load<TextAsset>(configPath);
        }
    }
}
