/*
 * Loads stage layouts from Def/StageData.xml on first use and keeps them in a static list. Each
 * stage element becomes a StageData, and each yu element inside it becomes a Data entry holding a
 * type and an x, y position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Gossun.Def
{
    public class Data
    {
        public YukkuriType type;
        public double x;
        public double y;
    }
    public class StageData
    {
        public static List<StageData> stagedatas;
        public List<Data> data;
        private static void init()
        {
            using (XmlReader reader = XmlReader.Create("Def/StageData.xml"))
            {
                XElement root = XElement.Load(reader);
                // The query is deferred and only runs at the ToList call below, over the tree that
                // XElement.Load has already read in.
                IEnumerable<StageData> stage = from el in root.Elements("stage")
                                                        select new StageData()
                                                        {
                                                            data = (from datas in el.Elements("yu")
                                                                                  select new Data()
                                                                                  {
                                                                                      // The type name is matched ignoring case, so "Reimu"
                                                                                      // and "reimu" both give YukkuriType.reimu. An
                                                                                      // unknown name, or a missing type, x or y attribute,
                                                                                      // makes the load throw.
                                                                                      type =
                                                                                          (YukkuriType)Enum.Parse(typeof(YukkuriType), (string)datas.Attribute("type"), true),
                                                                                      x = (double)datas.Attribute("x"),
                                                                                      y = (double)datas.Attribute("y"),

                                                                                  }).ToList()
                                                        };
                // The list is assigned only after every stage has parsed, so a failed load leaves
                // stagedatas null and the next Stagedatas access loads again.
                stagedatas = stage.ToList<StageData>();
            }
        }
        public static List<StageData> Stagedatas
        {
            get
            {
                // Loads lazily on first access. The public static field can also be read or set
                // directly, which bypasses this check.
                if (stagedatas == null)
                {
                    init();
                }
                return stagedatas;
            }
        }
    }
}
