/*
 * Describes an appointment step of a campaign. The constructor tags it as an appointment, and its
 * start offset and start date are kept in the base item's DaysOut and Date. Location, times and
 * the all-day flag are its own properties.
 */
using REClientManager.Common;
using System;
using System.Xml.Serialization;

namespace REClientManager.Campaigns
{
  [Serializable]
  public class AppointmentCampaignItem : CampaignItem
  {
    internal AppointmentCampaignItem() : base(CampaignItemType.Appointment)
    {
    }

    public virtual int? StartDaysOut
    {
      get { return base.DaysOut; } 
      set { base.DaysOut = value; }
    }

    public virtual int? DueDaysOut {
      get;
      set;
    }

    public virtual DateTime? EndDate {
      get;
      set;
    }

    /// <summary>
    /// Left out of XML because it shares its value with the base Date property, which is written in
    /// its place.
    /// </summary>
    [XmlIgnore]
    public virtual DateTime? StartDate 
    { 
      get { return base.Date; } 
      set { base.Date = value; } 
    }
    
    public virtual string Location
    {
      get;
      set;
    }

    public virtual DateTime? StartTime
    {
      get;
      set;
    }

    public virtual DateTime? EndTime
    {
      get;
      set;
    }

    public virtual DateTime? StartDateTime
    {
      get;
      set;
    }

    public virtual DateTime? EndDateTime
    {
      get;
      set;
    }

    public virtual bool AllDayEvent
    {
      get;
      set;
    }
  }
}
