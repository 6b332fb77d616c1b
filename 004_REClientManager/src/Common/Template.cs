using System;

namespace REClientManager.Common
{
    /// <summary>
    /// What a pre-built campaign template (.tmz) holds, binary serialised: the key its registration
    /// is checked against and the campaign itself.
    /// </summary>
    [Serializable]
    public class Template
    {
        public string TemplateKey { get; set; }

        public REClientManager.Campaigns.Campaign Campaign { get; set; }
    }
}
