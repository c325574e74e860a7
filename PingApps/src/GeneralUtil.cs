/*
 * Picks one tip line to show, and keeps a rotating tip index and a cached tip list on disk. gettip
 * reads the index from the config XML, clamps it to 1..20 and takes that line of the tips file. It
 * then writes the index plus one back and starts fetchingTips on a new thread. fetchingTips
 * compares the first tip of a remote XML feed with the first cached line and rewrites the whole
 * cache when they differ, so a refreshed list only reaches later gettip calls. Both relative paths
 * resolve against the process's current directory.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Drawing.Printing;
using System.Xml;

namespace PingApps
{
    class GeneralUtil
    {
        /// <summary>
        /// Returns the tip text. Each failure is logged to the Debug output and replaced by the
        /// fixed fallback message, so the caller gets a non-null string on every path.
        /// </summary>
        public static String gettip()
        {
            String tip = "Tips";
            // Stays 0 if the file, the element or the parse is missing or fails; the range check
            // below then turns it into 1.
            int number = 0;

            try
            {
                // The reader is closed on every path, so the rewrite below can replace the file.
                using (XmlTextReader xmlReader = new XmlTextReader("..\\help\\tipconf.xml"))
                {
                    xmlReader.MoveToContent();

                    while (xmlReader.Read())
                    {
                        // Only the element name is tested, so if tipNumber appears more than once
                        // the last value read wins.
                        if (xmlReader.Name == "tipNumber")
                        {
                            String s = xmlReader.ReadElementString();
                            number = Convert.ToInt32(s);
                        }
                    }
                    xmlReader.Close();
                }


            }
            catch (Exception ex)
            {
                Debug.WriteLine("Exception while reading from tipconf.xml :" + ex.Message + "\n" + ex.StackTrace);

            }
            // Keeps the index in 1..20. For example, the call that shows tip 20 stores 21, and
            // this check turns 21 back into 1, so the tips cycle.
            if (number < 1 || number > 20)
            {
                number = 1;
            }

            try
            {
                // Plain text with one tip per line, as written by fetchingTips.
                String tipsFile = "..\\help\\sds.sdf";
                if (File.Exists(tipsFile))
                {
                    StreamReader sr = new StreamReader(tipsFile);


                    String line = "";
                    int i = 0;
                    // Lines are counted from 0 and the index is at least 1, so the first line of
                    // the file is never shown as a tip. If the file has fewer lines than the
                    // index, tip stays "Tips".
                    while ((line = sr.ReadLine()) != null)
                    {
                        // With a stored index of 5 this returns the sixth line of the file.
                        if (i == number)
                        {
                            tip = line.ToString();
                            sr.Close();
                            break;
                        }
                        i++;
                    }

                    sr.Close();
                }
                else
                {

                    tip = "You can download more free tools by click on the WelreRel logo at the bottom";
                }

                // Also replaces a line that itself reads Tips in any letter case, since the
                // compare ignores case.
                if (String.Compare(tip, "Tips", true) == 0)
                {
                    tip = "You can download more free tools by click on the WelreRel logo at the bottom";
                }
            }

            catch (Exception ex)
            {
                Debug.WriteLine("Exception while reading from tipconf.xml :" + ex.Message + "\n" + ex.StackTrace);
                tip = "You can download more free tools by click on the WelreRel logo at the bottom";
            }


            try
            {
                // The next call reads this value. The index advances even when the tip came from
                // the fallback message.
                int nextNumber = number + 1;
                // XmlWriter.Create overwrites the whole config file, which ends up holding only
                // the tipsData root with one tipNumber child.
                XmlWriter xmlWriter = XmlWriter.Create("..\\help\\tipconf.xml");

                xmlWriter.WriteStartDocument();

                xmlWriter.WriteWhitespace("\r\n");
                xmlWriter.WriteWhitespace("\r\n");
                xmlWriter.WriteStartElement("tipsData");

                xmlWriter.WriteWhitespace("\r\n");

                xmlWriter.WriteElementString("tipNumber", nextNumber.ToString());

                xmlWriter.WriteWhitespace("\r\n");
                xmlWriter.WriteEndElement();

                
                xmlWriter.WriteEndDocument();
                xmlWriter.Close();
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Exception while reading from tipconf.xml :" + ex.Message + "\n" + ex.StackTrace);

            }

            try
            {
                // The refresh starts only after the tip is chosen, so this call never waits on the
                // network.
                Thread thThread = new Thread(new ThreadStart(fetchingTips));

                thThread.Start();             

            }
            catch (Exception ex)
            {
                Debug.WriteLine("Exception while reading from tipconf.xml :" + ex.Message + "\n" + ex.StackTrace);

            }

            return tip;
        }   

        /// <summary>
        /// Refreshes the local tips cache from the remote XML feed. Any failure, including having
        /// no network, is only logged, and the cache file is written only in the last step.
        /// </summary>
        public static void fetchingTips()
        {
            try
            {
                String remoteFirstTip = "newtip";
                String localFirstTip = "oldtips";


                // This first pass stops at the first tip element, as a check of whether the list
                // changed. Ignoring DTD processing lets a document type declaration in the feed
                // pass without stopping the read.
                XmlTextReader freePingTool = new XmlTextReader("http://www.welrerel.com/free-ping-tool/free-ping-tool-tips.xml");
                freePingTool.DtdProcessing = DtdProcessing.Ignore;
                freePingTool.MoveToContent();
                while (freePingTool.Read())
                {
                    if (freePingTool.NodeType == XmlNodeType.Element)
                    {
                        if (freePingTool.Name == "tip")
                        {
                            remoteFirstTip = freePingTool.ReadElementString();

                            freePingTool.Close();
                            
                            break;
                        }
                    }

                }
                freePingTool.Close();

                String tipsFile = "..\\help\\sds.sdf";
                if (File.Exists(tipsFile))
                {
                    StreamReader older = new StreamReader(tipsFile);
                    // Only the first cached line is compared. Because the compare ignores case, a
                    // change of letter case alone does not trigger a rewrite.
                    localFirstTip = older.ReadLine();
                    older.Close();
                }

                // When the local file does not exist, localFirstTip keeps its placeholder, so the
                // comparison fails and the file is created.
                if (String.Compare(localFirstTip, remoteFirstTip, true) != 0)
                {
                    // The tips are gathered first and the file is written only once the whole
                    // download has been read, so a download that fails part-way leaves the file as
                    // it was. Each tip is written on its own line so gettip can pick one by line
                    // index.
                    StringWriter newer = new StringWriter();

                    // A second, separate request reads the whole feed, since the first reader was
                    // closed after one element.
                    XmlTextReader freePingTool1 = new XmlTextReader("http://www.welrerel.com/free-ping-tool/free-ping-tool-tips.xml");
                    freePingTool1.DtdProcessing = DtdProcessing.Ignore;
                    freePingTool1.MoveToContent();
                    while (freePingTool1.Read())
                    {
                        if (freePingTool1.NodeType == XmlNodeType.Element)
                        {
                            if (freePingTool1.Name == "tip")
                            {

                                newer.Write(freePingTool1.ReadElementString());
                                newer.Write("\n");


                            }
                        }

                    }
                    // Each tip ends with "\n", which StreamReader.ReadLine in gettip treats as a
                    // line end.
                    File.WriteAllText(tipsFile, newer.ToString());
                    freePingTool1.Close();

                }


            }
            catch (Exception ex)
            {
                Debug.WriteLine("Exception while reading from tipconf.xml :" + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns the largest element. The list must hold boxed int values, and an empty list
        /// returns int.MinValue.
        /// </summary>
        public int FindMax(ArrayList myList)
        {
            int maxValue = int.MinValue;
            for (int i = 0; i < myList.Count; i++)
            {
                int v = (int)myList[i];
                if (v > maxValue)
                    maxValue = v;
            }
            return maxValue;
        }



        /// <summary>
        /// Writes the first 30 values of dat to the Debug output on one line, separated by commas.
        /// </summary>
        private void printArray(double[] dat)
        {
            for (int i = 0; i < 30; i++)
            {
                Debug.Write(dat[i] + ", ");
            }
            Debug.WriteLine("");
        }

        /// <summary>
        /// Reverse-resolves ip with Dns.GetHostEntry. A failed lookup returns null, not ip, and ip
        /// is returned only if the entry's host name is null.
        /// </summary>
        public string getDnsName(string ip)
        {
            IPHostEntry ih;
            string dnsName;

            try
            {
                ih = Dns.GetHostEntry(ip);
                dnsName = ih.HostName.ToString();

            }
            catch
            {
                return null;
            }

            if (dnsName != null)
                return dnsName;
            else
                return ip;

        }

    }// class
}
