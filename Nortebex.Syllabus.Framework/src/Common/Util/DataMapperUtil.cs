/*
 * Copies the child elements of an XML node list onto a target object's properties, matching each
 * node's name to a property name and setting the node's inner text as the value. The two shorter
 * overloads both call the full one with suppressExceptions set to false, so their failures surface
 * as an ArgumentException wrapping the original error.
 */
using Csla.Data;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Nortebex.Syllabus.Framework.Common.Util
{
    public static class DataMapperUtil
    {
        public static void Map(XmlNodeList source, object target, bool setearId)
        {
            Map(source, target, false, setearId);
        }

        public static void Map(XmlNodeList source, object target, bool setearId, params string[] ignoreList)
        {
            Map(source, target, false, setearId, ignoreList);
        }

        public static void Map
        (XmlNodeList source, object target, bool suppressExceptions, bool setearId, params string[] ignoreList)
        {
            var ignoreNames = new List<string>(ignoreList);
            
            // Unless setearId is true, a node named Id is skipped, so the target's Id keeps its
            // value; matching against ignore names is case-sensitive.
            if(!setearId)
                ignoreNames.Add("Id");

            foreach (XmlNode node in source)
            {
                if (!ignoreNames.Contains(node.Name))
                {
                    try
                    {
                        DataMapper.SetPropertyValue(target, node.Name, node.InnerText);
                    }
                    catch (Exception ex)
                    {
                        // With suppressExceptions true, a failing node is skipped and mapping goes
                        // on with the next one.
                        if (!suppressExceptions)
                        {
                            string s = string.Format("{0} ({1})", "Property copy failed", node);
                            throw new ArgumentException(s, ex);
                        }
                    }
                }
            }
        }
    }
}
