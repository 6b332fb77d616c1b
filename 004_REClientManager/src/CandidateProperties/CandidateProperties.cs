/*
 * Keeps an XML-serializable list of candidate property logs, written as a Properties element of
 * PropertyLog items. Add refuses a log whose Address equals one already stored. Update, Remove and
 * Get find an entry by its Guid, act on the first match only, and return false or null when
 * nothing matches.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace REClientManager.CandidateProperties 
{
	[ XmlRoot("CandidateProperties") ]	
	public class CandidateProperties
	{					
		private ArrayList	properties;
		
		public CandidateProperties() 
		{
			properties	= new ArrayList();
		}

		
		[ XmlArray("Properties") ]
		[ XmlArrayItem("PropertyLog", typeof(CandidatePropertyLog)) ]
		public ArrayList Properties
		{
			// There is no setter, so XmlSerializer adds the items it reads into the list returned
			// here, which the constructor must already have created.
			get { return properties; }			
		}

		public bool Add(CandidatePropertyLog newPropertyLog)
		{

			foreach(CandidatePropertyLog cpl in properties)
			{
				if(cpl.Address == newPropertyLog.Address)
				{
					return false;
				}
			}
			
			properties.Add(newPropertyLog);
			
			return true;
		}

		public bool Update(CandidatePropertyLog currentPropertyLog)
		{
			foreach(CandidatePropertyLog cpl in properties)
			{
				if(cpl.Guid == currentPropertyLog.Guid)
				{
					// Copies the listed fields onto the stored log but leaves its Guid unchanged,
					// so the entry keeps its lookup key.
					cpl.PropertyID		= currentPropertyLog.PropertyID;
					cpl.StreetAddress	= currentPropertyLog.StreetAddress;
					cpl.Address			= currentPropertyLog.Address;
					cpl.ListPrice		= currentPropertyLog.ListPrice;					
					cpl.Ranking			= currentPropertyLog.Ranking;
					cpl.Features		= currentPropertyLog.Features;
					cpl.Likes			= currentPropertyLog.Likes;
					cpl.Dislikes		= currentPropertyLog.Dislikes;
					cpl.YourThoughts	= currentPropertyLog.YourThoughts;

					return true;
				}
			}
			
			return false;
		}

		public bool Remove(Guid guid)
		{
			foreach(CandidatePropertyLog cpl in properties)
			{
				if(cpl.Guid == guid)
				{
					// The method must return straight after removing: letting the foreach go on
					// over the changed ArrayList would throw.
					properties.Remove(cpl);			
					return true;
				}
			}

			return false;
		}

		public CandidatePropertyLog Get(Guid guid)
		{
			foreach(CandidatePropertyLog cpl in properties)
			{
				if(cpl.Guid == guid)
				{
					return cpl;
				}
			}

			return null;
		}
	}
}
