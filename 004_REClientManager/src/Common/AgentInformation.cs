namespace REClientManager.Common
{
    /// <summary>
    /// The agent's details saved by AgentInformationForm; each property holds the value of the
    /// DDAgentInfo field SellerInfo_[property name].
    /// </summary>
    public class AgentInformation
    {
        public string AgentName { get; set; }
        public string AgentURL2 { get; set; }
        public string AgentPhoneWork { get; set; }
        public string AgentPhoneMobile { get; set; }
        public string EMail1DisplayName { get; set; }
        public string AgentOffice { get; set; }
        public string TeamName { get; set; }
        public string Salutation { get; set; }
    }
}
