/*
 * Exercises the campaign model and ObjectXMLSerializer: items are added, found by type and
 * deleted, a campaign survives a save and load in both formats, and missing paths or a binary file
 * of another type throw. Each test builds its campaigns and items through CampaignFactory. The
 * tests that write to the temp folder delete what they wrote once the load has run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using REClientManager.Campaigns;
using REClientManager.Common;
using Xunit;

namespace RECM.Tests
{
    public class CampaignModelTests
    {
        [Fact]
        public void ItemsAreAddedOnceFoundByTypeAndDeleted()
        {
            var campaign = CampaignFactory.GetNewCampaign();
            var email = CampaignFactory.GetNewEmail();
            campaign.AddItem(email);
            campaign.AddItem(CampaignFactory.GetNewTask());

            // A second AddItem of the same instance throws InvalidOperationException.
            // CampaignItems is read-only from outside, since its Add throws NotSupportedException,
            // so the test puts items in through AddItem.
            Assert.Throws<InvalidOperationException>(() => campaign.AddItem(email));
            Assert.Throws<NotSupportedException>(() => campaign.CampaignItems.Add(email));
            // Assert.Same shows that GetEmails returns the very instance that was added, not a
            // copy.
            Assert.Same(email, Assert.Single(campaign.GetEmails()));
            Assert.Single(campaign.GetTasks());
            Assert.Empty(campaign.GetAppointments());

            // Two items went in and the email is removed by its Id, so only the task is left and
            // Count is 1.
            campaign.DeleteCampaignItemByID(email.Id);
            Assert.Empty(campaign.GetEmails());
            Assert.Equal(1, campaign.CampaignItems.Count);
        }

        /// <summary>
        /// This runs once for each SerializedFormat, Document and Binary, with the same data.
        /// </summary>
        [Theory]
        [InlineData(SerializedFormat.Document)]
        [InlineData(SerializedFormat.Binary)]
        public void CampaignIsSavedAndLoadedWhole(SerializedFormat format)
        {
            var campaign = CampaignFactory.GetNewCampaign();
            // The ID also names the temp file the campaign is saved to, so a fresh Guid keeps runs
            // from sharing a file.
            campaign.ID = Guid.NewGuid().ToString();
            campaign.Subject = "New listing";
            var email = CampaignFactory.GetNewEmail();
            email.To = "<Client Email Address>; ";
            email.DaysOut = 2;
            var task = CampaignFactory.GetNewTask();
            task.Priority = 2;
            task.StartDate = new DateTime(2027, 3, 1);
            var appointment = CampaignFactory.GetNewAppointment();
            appointment.Location = "Office";
            // Each of the three item types gets a recurrence and an attachment list, so the round
            // trip covers these nested values for an email, a task and an appointment alike.
            foreach (CampaignItem item in new CampaignItem[] { email, task, appointment })
            {
                item.Recur = 1;
                item.Attachments = new List<CampaignItemAttachments> { new CampaignItemAttachments { FileName = "flyer.pdf" } };
                campaign.AddItem(item);
            }

            string file = Path.Combine(Path.GetTempPath(), campaign.ID);
            ObjectXMLSerializer<Campaign>.Save(campaign, file, format);
            var loaded = ObjectXMLSerializer<Campaign>.Load(file, format);
            // The file is deleted before the asserts, so it is removed even when an assert fails.
            File.Delete(file);

            // Comparing the sequences of Ids and of Types checks that every item comes back, in
            // the same order and as the same kind.
            Assert.Equal(campaign.CampaignItems.Select(i => i.Id), loaded.CampaignItems.Select(i => i.Id));
            Assert.Equal(campaign.CampaignItems.Select(i => i.Type), loaded.CampaignItems.Select(i => i.Type));
            // The one-argument Save gives a value for the whole campaign. Equal values for the
            // original and the loaded copy check every remaining field in one assert.
            Assert.Equal(ObjectXMLSerializer<Campaign>.Save(campaign), ObjectXMLSerializer<Campaign>.Save(loaded));
        }

        [Fact]
        public void MissingFileOrFolderAndForeignBinaryContentThrow()
        {
            string foreign = Path.GetTempFileName();
            // A Version saved in binary form gives a file of a foreign type. Loading it as a
            // Campaign must throw SerializationException.
            ObjectXMLSerializer<Version>.Save(new Version(1, 2), foreign, SerializedFormat.Binary);
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() => ObjectXMLSerializer<Campaign>.Load(foreign, SerializedFormat.Binary));
            File.Delete(foreign);

            // A new Guid names a folder that does not exist yet, so the first Load throws
            // DirectoryNotFoundException. After the folder is created, the same path gives
            // FileNotFoundException instead.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Assert.Throws<DirectoryNotFoundException>(() => ObjectXMLSerializer<List<string>>.Load(Path.Combine(folder, "x"), SerializedFormat.Document));
            Directory.CreateDirectory(folder);
            Assert.Throws<FileNotFoundException>(() => ObjectXMLSerializer<List<string>>.Load(Path.Combine(folder, "x"), SerializedFormat.Document));
            // No file was ever written to the folder, so a non-recursive delete is enough.
            Directory.Delete(folder);
        }
    }
}
