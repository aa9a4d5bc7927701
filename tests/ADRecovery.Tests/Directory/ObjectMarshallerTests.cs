using System;
using System.DirectoryServices;
using ADInteractionManager.ActiveDirectory;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ADRecovery.Tests.Directory
{
    [TestClass]
    public class ObjectMarshallerTests
    {
        static object roundTrip(string name, object value)
        {
            return ObjectMarshaller.UnmarshalValue(ObjectMarshaller.MarshalValue(name, value));
        }

        /// <summary>
        /// Values as a backup reads them (DirectorySearcher), marshalled to text and back, then
        /// written again as a restore does: GUID bytes, a large integer whose low half has its
        /// top bit set, and a multi-valued string.
        /// </summary>
        [TestMethod]
        public void SearchedValuesSurviveMarshalling()
        {
            DirectoryEntry user = Samba.Create("user", "adr-m-");
            try
            {
                long expires = 0x01D2345680000001;
                user.Properties["otherTelephone"].AddRange(new object[] { "1", "22", "333" });
                user.Properties["accountExpires"].Value = expires;
                user.CommitChanges();
                SearchResult r = new DirectorySearcher(user).FindOne();

                byte[] guid = (byte[])r.Properties["objectGUID"][0];
                Assert.AreEqual("System.Byte[]", ObjectMarshaller.MarshalValue("objectGUID", guid).AdsType);
                CollectionAssert.AreEqual(guid, (byte[])roundTrip("objectGUID", guid));
                Assert.AreEqual(user.Guid, new Guid((byte[])roundTrip("objectGUID", guid)));

                Assert.AreEqual(expires, r.Properties["accountExpires"][0]);
                user.Properties["accountExpires"].Value = roundTrip("accountExpires", r.Properties["accountExpires"][0]);

                ResultPropertyValueCollection phones = r.Properties["otherTelephone"];
                Assert.AreEqual(3, phones.Count);
                PropertyValueCollection restored = user.Properties["otherTelephone"];
                restored.Clear();
                foreach (object v in phones)
                    restored.Add(roundTrip("otherTelephone", v));
                user.CommitChanges();
                Assert.AreEqual(expires, user.Properties["accountExpires"].Value);
                CollectionAssert.AreEquivalent(new object[] { "1", "22", "333" }, (object[])user.Properties["otherTelephone"].Value);
            }
            finally
            {
                user.Parent.Children.Remove(user);
            }
        }

        /// <summary>
        /// An ADSI large integer whose low half has its top bit set (a typical timestamp) gives
        /// back the value it was split from.
        /// </summary>
        [TestMethod]
        public void LargeIntegerWithHighLowBitMarshalsWhole()
        {
            long expires = 0x01D2345680000001;
            ActiveDs.LargeInteger lgInt = (ActiveDs.LargeInteger)ObjectMarshaller.UnmarshalValue(
                new ObjectMarshaller.MarshallingData { AdsType = "ActiveDs.LargeInteger", Data = expires.ToString() });
            Assert.AreEqual(expires, ObjectMarshaller.Marshal(lgInt));
        }
    }
}
