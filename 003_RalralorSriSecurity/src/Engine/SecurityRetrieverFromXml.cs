/*
 * Reads users, access rules, mapping stores and implied-rule links from an XML document with a
 * forward-only XmlReader, matching elements by local name only. Most queries invoke the stored
 * delegate to get a stream, scan it from the start and dispose it, so no parsed state survives
 * between calls and each call rereads the whole document. Rules come from "rule" elements, stores
 * from "storeId" elements, implied links from "ruleRef"/"impliedRuleRef" pairs inside
 * "impliedRules", and users from "user" elements whose nested "ruleRef" and "storeIdRef" children
 * name their rules and stores. Flattening of implied rules is handed to ImpliedRulesFilter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Ralralor.Sri.Security.Builder;
using Ralralor.Sri.Security.Model;

namespace Ralralor.Sri.Security.Engine
{
    /// <summary>
    /// Class to retrieve user information from an XML file.
    /// </summary>
    internal class SecurityRetrieverFromXml : ISecurityRetrieverEngine
    {
        /// <summary>
        /// Delegate that returns the location of the xml file as a <see cref="Stream"/>
        /// </summary>
        private readonly Func<Stream> _dataLocation;

        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityRetrieverFromXml"/> class
        /// </summary>
        /// <param name="dataLocation">delegate that returns the location of the xml file as a <see cref="Stream"/></param>
        public SecurityRetrieverFromXml(Func<Stream> dataLocation)
        {
            // The delegate is checked here because the reads call it; a null would otherwise fail
            // only at the first query.
            if (dataLocation == null)
            {
                throw new ArgumentNullException("dataLocation");
            }

            // Because each query disposes the stream it gets, the delegate must return a new
            // readable stream on every call rather than one shared instance.
            this._dataLocation = dataLocation;
        }

        public bool Exists(AccessRule accessRule)
        {
            // Reads all rules through GetAccessRules and compares names with ordinal,
            // case-sensitive string equality; a null accessRule makes the comparison against null,
            // so the result is false for rules that have an id.
            return this.GetAccessRules().Any(x => x.Name.Equals(accessRule?.Name));
        }

        public bool Exists(MappingStoreInfo mappingStoreInfo)
        {
            // Same pattern as the access rule check, scanning the "storeId" elements returned by
            // GetMappingStores.
            return this.GetMappingStores().Any(x => x.Name.Equals(mappingStoreInfo?.Name));
        }

        public IList<AccessRule> GetAccessRules()
        {
            using (Stream data = this._dataLocation())
            {
                // Comments and whitespace-only nodes are skipped so the loop below sees only the
                // nodes that matter; the same settings are repeated in each reader method.
                var xmlReaderSettings = new XmlReaderSettings
                {
                        IgnoreComments = true,
                        IgnoreWhitespace = true
                };
                using (var reader = XmlReader.Create(data, xmlReaderSettings))
                {
                    var retval = new List<AccessRule>();
                    while (reader.Read())
                    {
                        // Any element named "rule" counts, wherever it sits in the document; its
                        // "id" attribute becomes the name, which is null when the attribute is
                        // absent.
                        if (reader.NodeType == XmlNodeType.Element && reader.LocalName.Equals("rule"))
                        {
                            var name = reader.GetAttribute("id");
                            retval.Add(new AccessRule { Name = name });
                        }
                    }

                    return retval;
                }
            }
        }

        public IList<AccessRule> GetFlatImpliedAccessRules(AccessRule accessRule)
        {
            // Wraps the single rule in a new list, so no collection of the caller's is modified by
            // the flattening.
            return this.GetFlatImpliedAccessRules(new List<AccessRule> { accessRule });
        }

        public IList<AccessRule> GetFlatImpliedAccessRules(IList<AccessRule> accessRules)
        {
            var impliedRules = this.GetImpliedAccessRules();
            // The filter appends each implied rule not yet present to accessRules in place,
            // following chains transitively, so the returned list is the same instance that was
            // passed in. For example, given [A] with links A to B and B to C, the list becomes [A,
            // B, C]; a cycle such as C back to A stops because A is already in the set.
            ImpliedRulesFilter.FilterImpliedRules(accessRules, impliedRules);

            return accessRules;
        }

        public ILookup<string, string> GetImpliedAccessRules()
        {
            using (Stream data = this._dataLocation())
            {
                var xmlReaderSettings = new XmlReaderSettings
                {
                        IgnoreComments = true,
                        IgnoreWhitespace = true
                };
                using (var reader = XmlReader.Create(data, xmlReaderSettings))
                {
                    var retval = new List<KeyValuePair<string, string>>();
                    // Two pieces of state drive the scan: whether the reader is inside an
                    // "impliedRules" element, and the id of the enclosing "ruleRef" that owns the
                    // implied references being read.
                    bool isInImpliedRules = false;
                    string currentRef = null;
                    while (reader.Read())
                    {
                        switch (reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                string elementName = reader.LocalName;
                                string id = reader.GetAttribute("id");

                                if (elementName.Equals("impliedRules"))
                                {
                                    isInImpliedRules = true;
                                }
                                else if (isInImpliedRules && elementName.Equals("ruleRef"))
                                {
                                    // ruleRef elements outside impliedRules, such as those under a
                                    // user, are ignored here because isInImpliedRules is false.
                                    currentRef = id;
                                }
                                else if (isInImpliedRules && elementName.Equals("impliedRuleRef") && currentRef != null)
                                {
                                        // Each pair records one direct link. For impliedRules >
                                        // ruleRef id="A" > impliedRuleRef id="B", this adds the
                                        // pair (A, B); an impliedRuleRef with no enclosing ruleRef
                                        // is dropped by the null check.
                                        retval.Add(new KeyValuePair<string, string>(currentRef, id));
                                }

                                break;
                            // XmlReader raises no EndElement for a self-closing element, so a
                            // self-closing ruleRef leaves currentRef set until the next ruleRef or
                            // the end of impliedRules.
                            case XmlNodeType.EndElement:

                                var localName = reader.LocalName;
                                if (localName.Equals("ruleRef"))
                                {
                                    currentRef = null;
                                }
                                else if (localName.Equals("impliedRules"))
                                {
                                    // reset state;
                                    isInImpliedRules = false;
                                    currentRef = null;
                                }

                                break;
                        }
                    }

                    // The ordinal comparer makes key lookup case-sensitive; indexing the lookup
                    // with a name that has no entry yields an empty sequence, which lets the
                    // filter query any rule without a check.
                    return retval.ToLookup(x => x.Key, x => x.Value, StringComparer.Ordinal);
                }
            }
        }

        public IList<MappingStoreInfo> GetMappingStores()
        {
            using (Stream data = this._dataLocation())
            {
                var xmlReaderSettings = new XmlReaderSettings
                {
                        IgnoreComments = true,
                        IgnoreWhitespace = true
                };
                using (var reader = XmlReader.Create(data, xmlReaderSettings))
                {
                    var retval = new List<MappingStoreInfo>();
                    while (reader.Read())
                    {
                        // Only "storeId" elements define stores; "storeIdRef" elements under users
                        // are references and are not matched here.
                        if (reader.NodeType == XmlNodeType.Element && reader.LocalName.Equals("storeId"))
                        {
                            var name = reader.GetAttribute("id");
                            retval.Add(new MappingStoreInfo { Name = name });
                        }
                    }

                    return retval;
                }
            }
        }

        public User GetUser(string userName)
        {
            using (Stream data = this._dataLocation())
            {
                var xmlReaderSettings = new XmlReaderSettings
                {
                        IgnoreComments = true,
                        IgnoreWhitespace = true
                };
                using (var reader = XmlReader.Create(data, xmlReaderSettings))
                {
                    // Stays null until the matching user element is met; from then on, ruleRef and
                    // storeIdRef elements are attached to it.
                    User retval = null;
                    while (reader.Read())
                    {
                        switch (reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                var localName = reader.LocalName;
                                var id = reader.GetAttribute("id");
                                // The comparison is ordinal and case-sensitive, so "Admin" and
                                // "admin" are different users.
                                if (localName.Equals("user") && userName.Equals(id))
                                {
                                    retval = new User { Name = id };
                                    var defaultStore = reader.GetAttribute("defaultStoreId");
                                    // A missing or blank defaultStoreId leaves DefaultMappingStore
                                    // unset rather than creating a store with no name.
                                    if (!string.IsNullOrWhiteSpace(defaultStore))
                                    {
                                        retval.DefaultMappingStore = new MappingStoreInfo { Name = defaultStore };
                                    }

                                    // A self-closing user raises no EndElement, so returning here
                                    // is needed; otherwise retval would stay set and later users'
                                    // ruleRef and storeIdRef children would be attached to this
                                    // user.
                                    if (reader.IsEmptyElement)
                                    {
                                        // self-closing user element has no rules or stores.
                                        return retval;
                                    }
                                }
                                else if (retval != null && localName.Equals("ruleRef"))
                                {
                                    retval.AccessRules.Add(new AccessRule { Name = id });
                                }
                                else if (retval != null && localName.Equals("storeIdRef"))
                                {
                                    retval.MappingStores.Add(new MappingStoreInfo { Name = id });
                                }

                                break;
                            case XmlNodeType.EndElement:
                                // The first closing "user" tag after a match ends the scan, so
                                // only the matched user's own children are collected.
                                if (reader.LocalName.Equals("user") && retval != null)
                                {
                                    // we found the user - stop searching.
                                    return retval;
                                }
                                break;
                        }
                    }

                    // Reached when no user element has a matching id.
                    return null;
                }
            }
        }

        /// <summary>
        /// Variant of GetUser that also requires the user element's "password" attribute to equal
        /// userPassword exactly; it is not part of ISecurityRetrieverEngine.
        /// </summary>
        public User GetUser(string userName, string userPassword)
        {
            using (Stream data = this._dataLocation())
            {
                var xmlReaderSettings = new XmlReaderSettings
                {
                        IgnoreComments = true,
                        IgnoreWhitespace = true
                };
                using (var reader = XmlReader.Create(data, xmlReaderSettings))
                {
                    User retval = null;
                    while (reader.Read())
                    {
                        switch (reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                var localName = reader.LocalName;
                                var id = reader.GetAttribute("id");
                                var password = reader.GetAttribute("password");
                                // A null or empty userName skips every element, so the method
                                // returns null.
                                if (!string.IsNullOrEmpty(userName))
                                {
                                    // A null or empty userPassword never matches, even when the
                                    // element has no password attribute, because the check
                                    // short-circuits before the comparison.
                                    if (localName.Equals("user") && userName.Equals(id) && !string.IsNullOrEmpty(userPassword) && userPassword.Equals(password))
                                    {
                                        retval = new User { Name = id };
                                        var defaultStore = reader.GetAttribute("defaultStoreId");
                                        if (!string.IsNullOrWhiteSpace(defaultStore))
                                        {
                                            retval.DefaultMappingStore = new MappingStoreInfo {Name = defaultStore};
                                        }

                                        if (reader.IsEmptyElement)
                                        {
                                            // self-closing user element has no rules or stores.
                                            return retval;
                                        }
                                    }
                                    else if (retval != null && localName.Equals("ruleRef"))
                                    {
                                        retval.AccessRules.Add(new AccessRule {Name = id});
                                    }
                                    else if (retval != null && localName.Equals("storeIdRef"))
                                    {
                                        retval.MappingStores.Add(new MappingStoreInfo {Name = id});
                                    }
                                }

                                break;
                            case XmlNodeType.EndElement:
                                if (reader.LocalName.Equals("user") && retval != null)
                                {
                                    // we found the user - stop searching.
                                    return retval;
                                }
                                break;
                        }
                    }

                    return null;
                }
            }
        }

        public IList<User> GetUsers()
        {
            using (Stream data = this._dataLocation())
            {
                var xmlReaderSettings = new XmlReaderSettings
                {
                        IgnoreComments = true,
                        IgnoreWhitespace = true
                };
                using (var reader = XmlReader.Create(data, xmlReaderSettings))
                {
                    var retval = new List<User>();
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            var localName = reader.LocalName;
                            var id = reader.GetAttribute("id");
                            if (localName.Equals("user"))
                            {
                                var user = new User { Name = id };
                                var defaultStore = reader.GetAttribute("defaultStoreId");
                                // Unlike GetUser, a MappingStoreInfo is always created here, with
                                // a null Name when defaultStoreId is absent; this method does not
                                // fill AccessRules or MappingStores, so the users carry only names
                                // and default stores.
                                user.DefaultMappingStore = new MappingStoreInfo { Name = defaultStore };
                                retval.Add(user);
                            }
                        }
                    }

                    return retval;
                }
            }
        }

        public bool IsUsed(AccessRule accessRule)
        {
            using (Stream data = this._dataLocation())
            {
                var xmlReaderSettings = new XmlReaderSettings
                {
                        IgnoreComments = true,
                        IgnoreWhitespace = true
                };
                using (var reader = XmlReader.Create(data, xmlReaderSettings))
                {
                    // Tracks only whether the reader is inside a user element; the User instance
                    // itself is never returned.
                    User retval = null;
                    while (reader.Read())
                    {
                        switch (reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                var localName = reader.LocalName;
                                var id = reader.GetAttribute("id");
                                if (localName.Equals("user"))
                                {
                                    retval = new User { Name = id };
                                    // continue inside the switch moves on to the next reader.Read
                                    // call, so non-matching elements never reach the return below.
                                    continue;
                                }

                                if (retval == null || !localName.Equals("ruleRef"))
                                {
                                    continue;
                                }

                                // string.Equals is null-safe here: with a null accessRule the test
                                // only matches a ruleRef that has no id.
                                if (!string.Equals(id, accessRule?.Name))
                                {
                                    continue;
                                }

                                return true;
                            case XmlNodeType.EndElement:
                                var name = reader.LocalName;
                                // Clearing on the closing user tag keeps ruleRef elements outside
                                // users, such as those in impliedRules, from counting as usage.
                                if (name.Equals("user") && retval != null)
                                {
                                    retval = null;
                                }
                                else if (name.Equals("users"))
                                {
                                    // end of the users - stop searching.
                                    return false;
                                }

                                break;
                        }
                    }

                    // Reached when the document has no closing "users" element and no user refers
                    // to the rule.
                    return false;
                }
            }
        }

        public bool IsUsed(MappingStoreInfo mappingStoreInfo)
        {
            return false;
        }
    }
}
