/*
 * Tests filter rules in memory, with no directory or database. It covers FilterManager's default
 * restore and link rule sets and custom entry, attribute and value patterns applied by
 * SelectMatched. It also checks SQL filter objects, DN helpers, and link and GUID extraction from
 * attribute values. The attribute and entry helpers build model objects directly.
 */
using System.Collections.Generic;
using ADInteractionFacade.Model;
using ADInteractionFacade.ModelNew;
using ADInteractionManager.ActiveDirectory;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Attribute = ADInteractionFacade.Model.Attribute;

namespace ADRecovery.Tests.Rules
{
    [TestClass]
    public class FilterRulesTests
    {
        static Attribute attribute(string name, params object[] values)
        {
            // Each value is wrapped in an AttributeValue in argument order.
            Attribute a = new Attribute(name);
            foreach (object v in values)
            {
                a.Values.Add(new AttributeValue(v));
            }
            return a;
        }

        static Entry entry(string dn, string cls, bool gpo, params Attribute[] attributes)
        {
            Entry e = new Entry();
            e.DN = dn;
            e.SchemaClassName = cls;
            e.IsGPO = gpo;
            e.Attributes = new List<Attribute>(attributes);
            return e;
        }

        [TestMethod]
        public void DefaultRestoreFilterRefusesSystemAttributesOnly()
        {
            FilterManager filter = new FilterManager();
            filter.SetDefaultRestore();
            FilterEntry fe;
            FilterAttribute fa;

            // A true result hands back the matching rule through fa; objectGUID is matched as a
            // system attribute that cannot be restored.
            Assert.IsTrue(filter.MatchEntry("LDAP://dc/CN=Bob,DC=x", "objectGUID", out fe, out fa));
            Assert.IsFalse(fa.IsCanRestore);
            Assert.IsTrue(fa.IsSystemAttribute);
            // An attribute no default rule names gives false and a null fa.
            Assert.IsFalse(filter.MatchEntry("LDAP://dc/CN=Bob,DC=x", "description", out fe, out fa));
            Assert.IsNull(fa);

            // RestoreItem asks the filter before it queues an attribute
            RestoreItem item = new RestoreItem();
            Entry bob = entry("LDAP://dc/CN=Bob,DC=x", "user", false);
            // whenCreated is refused and description accepted by the default restore filter.
            Assert.IsFalse(item.SetAttribute(filter, bob, attribute("whenCreated")));
            Assert.IsTrue(item.SetAttribute(filter, bob, attribute("description")));
        }

        [TestMethod]
        public void LinkFiltersMarkLinksAndGpoChildren()
        {
            FilterManager filter = new FilterManager();
            filter.SetDefaultLinkTo();
            FilterEntry fe;
            FilterAttribute fa;
            // member is a plain entry link, while gPLink also asks for children to be restored.
            Assert.IsTrue(filter.MatchEntry("LDAP://dc/CN=G,DC=x", "member", out fe, out fa));
            Assert.IsTrue(fa.IsEntryLink);
            Assert.IsFalse(fa.IsRestoreChildrens);
            Assert.IsTrue(filter.MatchEntry("LDAP://dc/OU=A,DC=x", "gPLink", out fe, out fa));
            Assert.IsTrue(fa.IsRestoreChildrens);
            // The link-from set replaces the link-to rules: member no longer matches, and memberOf
            // does.
            filter.SetDefaultLinkFrom();
            Assert.IsFalse(filter.MatchEntry("LDAP://dc/CN=G,DC=x", "member", out fe, out fa));
            Assert.IsTrue(filter.MatchEntry("LDAP://dc/CN=G,DC=x", "memberOf", out fe, out fa));
        }

        [TestMethod]
        public void SelectMatchedKeepsOnlyAttributesMatchingNameAndValue()
        {
            FilterManager filter = new FilterManager();
            FilterOptions options = new FilterOptions(false, false, false, false, false);
            // Patterns use * wildcards. The entry needs a DN containing OU=Sales and class user,
            // attribute names must start with desc, and values must contain temp.
            filter.AddEntry("*OU=Sales*", "user", "0", options).AddAttribute("desc*", options).AddAttributeValue("*temp*", options);

            Entry bob = entry("LDAP://dc/CN=Bob,OU=Sales,DC=x", "user", false,
                attribute("description", "a temp worker"), attribute("displayName", "temp"), attribute("descr2", "other"));
            // description passes name and value, displayName fails the name and descr2 fails the
            // value. SelectMatched gives a new entry, so bob keeps all three.
            Entry selected = filter.SelectMatched(bob);
            Assert.AreEqual(1, selected.Attributes.Count);
            Assert.AreEqual("description", selected.Attributes[0].Name);
            Assert.AreEqual(3, bob.Attributes.Count);

            // A group in OU=Sales fails the class, and a user in OU=Hr fails the DN; both give
            // null.
            Assert.IsNull(filter.SelectMatched(entry("LDAP://dc/CN=Sales,OU=Sales,DC=x", "group", false)));
            Assert.IsNull(filter.SelectMatched(entry("LDAP://dc/CN=Bob,OU=Hr,DC=x", "user", false)));
        }

        [TestMethod]
        public void EntryOnlyFilterSelectsNoAttributesAndGpoFlagNarrows()
        {
            FilterManager filter = new FilterManager();
            FilterOptions options = new FilterOptions(false, false, false, false, false);
            // All patterns are empty and the third argument is "1": the GPO entry is selected with
            // no attributes, and a non-GPO user is refused.
            filter.AddEntry("", "", "1", options).AddAttribute("", options).AddAttributeValue("", options);

            Entry gpo = entry("LDAP://dc/CN={1},CN=Policies,DC=x", "groupPolicyContainer", true, attribute("displayName", "p"));
            Entry selected = filter.SelectMatched(gpo);
            Assert.AreEqual(0, selected.Attributes.Count);
            Assert.IsNull(filter.SelectMatched(entry("LDAP://dc/CN=Bob,DC=x", "user", false)));
        }

        [TestMethod]
        public void SqlFiltersWithUnsetCriteriaAreEmpty()
        {
            Assert.IsTrue(new EntryFilter().IsEmpty());
            Assert.IsTrue(new AttributeFilter().IsEmpty());
            Assert.IsTrue(new AttributeValueFilter().IsEmpty());
            // The single quote is doubled in the SQL text, and % stays as the LIKE wildcard.
            Assert.AreEqual("f_dn LIKE 'CN=O''Hara%'", new EntryFilter(null, null, "CN=O'Hara%", null).SqlSelectionString());
        }

        [TestMethod]
        public void DnHelpersStripServerAndDeletedMangling()
        {
            Assert.AreEqual("CN=Bob,OU=A,DC=x", DnUtils.ExtractShortDn("LDAP://dc1.x/CN=Bob,OU=A,DC=x"));
            Assert.AreEqual("CN=Bob,OU=A,DC=x", DnUtils.ExtractShortDn("CN=Bob,OU=A,DC=x"));
            Assert.AreEqual("CN=Bob", entry("LDAP://dc1/CN=Bob", "user", false).ToDisplayString());
            // The "\0ADEL:" part and its GUID are cut from the RDN, while the Deleted Objects
            // container stays.
            Assert.AreEqual("LDAP://dc/CN=Bob,CN=Deleted Objects,DC=x",
                DnUtils.ExtractDeletedName("LDAP://dc/CN=Bob\\0ADEL:0b1e8f3a-2f4c-4d2e-9a6b-1c2d3e4f5a6b,CN=Deleted Objects,DC=x"));
        }

        [TestMethod]
        public void AttributeValuesGiveTheirGuidsAndLinks()
        {
            // Plain DNs and the DN after the last colon of a "B:" value count as links. The GUID
            // comes only from the <GUID=...> form, whose DN is not listed. Plain text gives
            // neither.
            Attribute a = attribute("x", "CN=G,OU=A,DC=x", "B:4:0A0B:CN=H,DC=x", "plain text",
                "<GUID=0b1e8f3a-2f4c-4d2e-9a6b-1c2d3e4f5a6b>;CN=K,DC=x");
            CollectionAssert.AreEqual(new[] { "CN=G,OU=A,DC=x", "CN=H,DC=x" }, new List<string>(a.ExtractValueLink()));
            CollectionAssert.AreEqual(new[] { "0b1e8f3a-2f4c-4d2e-9a6b-1c2d3e4f5a6b" }, new List<string>(a.ExtractValueGuid()));
        }
    }
}
