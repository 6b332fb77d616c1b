/*
 * Describes a task step of a campaign: the constructor tags it as a task, and its start offset and
 * start date live in the base item's DaysOut and Date.
 */
using REClientManager.Common;
using System;
using System.Xml.Serialization;

namespace REClientManager.Campaigns
{
    [Serializable]
    public class TaskCampaignItem : CampaignItem
    {
      internal TaskCampaignItem() : base(CampaignItemType.Task) { }

      public virtual int? StartDaysOut 
      {
          get { return base.DaysOut; }
          set { base.DaysOut = value; }
      }

      public virtual int? DueDaysOut 
      {
          get;
          set;
      }

      public virtual DateTime? EndDate
      {
          get;
          set;
      }

      /// <summary>
      /// Kept out of XML, since the base Date property already carries the same value.
      /// </summary>
      [XmlIgnore]
      public virtual DateTime? StartDate 
      {
          get { return base.Date; }
          set { base.Date = value; }
      }

      public virtual int Status
      {
          get;
          set;
      }

      public virtual int Priority
      {
          get;
          set;
      }
    }
}
