/*
 * Turns an XML reply into strings and lists. ReadXml joins every text node's value, Read does the
 * same but ends each value with '#', and each Get method starts from one of the two, strips the
 * literal highlight span markup, then splits on '#' or '@'. GetList, GetTime and GetTimeTable
 * split ReadXml output, so their separators must occur inside the text values themselves.
 * Getprogramlist and GetTVlist use Read, so each '#' piece is one text node and the last piece is
 * empty. No method keeps state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;

namespace Common
{
    public class ReadXmlHelper
    {
        /// <summary>
        /// 读取xml
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static string ReadXml(string xml)
        {

            // Reads the string forward once with XmlReader and appends the values with no
            // separator, so "<a>x</a><b>y</b>" yields "xy"; malformed XML surfaces as an
            // XmlException from Read().
            StringBuilder dataString = new StringBuilder();
            //创建XmlReader对象以读取字符串参数  
            using (XmlReader xr = XmlReader.Create(new StringReader(xml)))
            {
                //while循环完成xml树的遍历  
                while (xr.Read())
                {
                    // Only plain Text nodes count: attributes, CDATA sections and whitespace-only
                    // nodes are different node types and are dropped.
                    if (xr.NodeType == XmlNodeType.Text)
                    {
                        dataString.Append(xr.Value);
                    }
                }
            }
            return dataString.ToString();
        }
        protected static string Read(string xml)
        {

            StringBuilder dataString = new StringBuilder();
            //创建XmlReader对象以读取字符串参数  
            using (XmlReader xr = XmlReader.Create(new StringReader(xml)))
            {
                //while循环完成xml树的遍历  
                while (xr.Read())
                {
                    if (xr.NodeType == XmlNodeType.Text)
                    {
                        // Every text node is followed by '#', so "<a>x</a><b>y</b>" gives "x#y#"
                        // and splitting that leaves an empty last element, which the callers skip.
                        dataString.Append(xr.Value + "#");
                    }
                }
            }
            return dataString.ToString();
        }
        /// <summary>
        /// 获取班次列表
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static List<string> GetList(string xml, string type)
        {
            var message = ReadXml(xml).Replace("<span class=H>", null)
                .Replace("</span>", null);
            List<string> data = new List<string>();
            var mg = message.Split('#');
            // Five or fewer pieces are returned unlabelled, exactly as split.
            if (mg.Length > 5)
            {
                mg[0] = "始发站：" + mg[0];
                mg[1] = "发车时间：" + mg[1];
                mg[2] = "公里数：" + mg[2];
                // The end fields are counted from Length - 4 because the text ends with '#',
                // leaving an empty last piece that stays unlabelled.
                mg[mg.Length - 4] = "终点站：" + mg[mg.Length - 4];
                mg[mg.Length - 3] = "到站时间：" + mg[mg.Length - 3];
                mg[mg.Length - 2] = "公里数：" + mg[mg.Length - 2];
                int j = 3;
                // Pieces 3 to Length - 5 are labelled in groups of four; with 11 pieces (origin,
                // time, distance, one stop of four, terminus, arrival, distance, empty) (11 - 7) /
                // 4 = 1 group, indexes 3 to 6. Integer division leaves any incomplete group
                // unlabelled.
                for (int i = 0; i < (mg.Length - 7) / 4; i++)
                {

                    mg[j] = "站点：" + mg[j];
                    mg[j + 1] = "到站时间：" + mg[j + 1];
                    mg[j + 2] = "发车时间：" + mg[j + 2];
                    mg[j + 3] = "公里数：" + mg[j + 3];
                    j = j + 4;
                }
            }



            for (int i = 0; i < mg.Length; i++)
            {

                data.Add(mg[i]);

            }
            return data;
        }
        /// <summary>
        /// 获取时刻表
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static List<string> GetTimeTable(string xml, string type)
        {
            var message = ReadXml(xml).Replace("<span class=H>", null)
                .Replace("</span>", null);
            List<string> data = new List<string>();
            // Only odd-indexed pieces are kept, each cut at its first space: "x@08:00 y@z@09:30 w"
            // gives "08:00" and "09:30".
            var mg = message.Split('@');
            for (int i = 0; i < mg.Length; i++)
            {
                if (i % 2 == 1)
                {
                    var v = mg[i].Split(' ');
                    data.Add(v[0]);
                }
            }

            return data;
        }
        /// <summary>
        /// 获取时刻表时间
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string[] GetTime(string xml, string type)
        {
            var message = ReadXml(xml).Replace("<span class=H>", null)
                .Replace("</span>", null);
            // No trimming: a trailing '#' in the text gives an empty last element.
            return message.Split('#');
        }
        /// <summary>
        /// 获取节目列表
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static List<string> Getprogramlist(string xml, string type)
        {
            var message = Read(xml).Replace("<span class=H>", null)
                .Replace("</span>", null);
            List<string> data = new List<string>();
            var mg = message.Split('#');
            // Stops one short to skip the empty piece after the final '#'; empty text values are
            // also skipped.
            for (int i = 0; i < mg.Length - 1; i++)
            {
                if (mg[i] != "")
                {
                    var ms = mg[i].Split('@');
                    // Takes the '@' fields 0, 3 and 6 of a text node, so every non-empty node
                    // needs at least seven fields or the indexing throws IndexOutOfRangeException.
                    data.Add(ms[0] + Environment.NewLine + ms[3] + Environment.NewLine + ms[6] +
                             Environment.NewLine + "-------------------------------------------");
                }
            }
            return data;
        }
        /// <summary>
        /// 获取电视台列表
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetTVlist(string xml, string type)
        {
            var message = Read(xml).Replace("<span class=H>", null)
                .Replace("</span>", null);
            Dictionary<string, string> data = new Dictionary<string, string>();
            var mg = message.Split('#');
            // More than two pieces means at least two text nodes; each must hold a key and value
            // joined by '@', and Dictionary.Add throws on a repeated key.
            if (mg.Length > 2)
            {
                for (int i = 0; i < mg.Length - 1; i++)
                {
                    var v = mg[i].Split('@');
                    data.Add(v[0], v[1]);
                }
            }
            else
            {
                // With one text node or none only mg[0] is read; a value without '@' is stored
                // under key "0", so an XML with no text yields {"0": ""}.
                var v = mg[0].Split('@');
                if (v.Length == 1)
                {
                    data.Add("0", v[0]);
                }
                else
                {
                    data.Add(v[0], v[1]);
                }
            }

            return data;
        }
    }
}
