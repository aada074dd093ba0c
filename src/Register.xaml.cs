/*
 * Activates the product from a key typed into the window. The key is checked against unused rows
 * of a SQL Server Keys table. A match is written into the local XML record file and then marked
 * used in the database. The owning main window is then closed and a thank-you window is shown.
 * Failures show message boxes instead of propagating.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Xml;
using WPFMessageBox;

namespace ProgramRemoval
{
    /// <summary>
    /// Interaction logic for Register.xaml
    /// </summary>
    public partial class Register : Window
    {
       
            /// <summary>
            /// One shared connection serves both the select and the update; each opens it just
            /// before its command and closes it right after.
            /// </summary>
            SqlConnection con = new SqlConnection(@"Data Source=db-host.example; Initial Catalog=LicenseDb; User ID=db_user; Password='<password>';Connect Timeout=20000; pooling='true';Max Pool Size=1024; MultipleActiveResultSets=True");
            BitmapImage over;
            BitmapImage sacn;
            BitmapImage moni;
            BitmapImage set;
            BitmapImage reg;
            DateTime Expdate = DateTime.Now.AddYears(1);
            /// <summary>
            /// Path to the XML record file in the application's base directory, so it does not
            /// depend on the working directory.
            /// </summary>
            string fileact = AppDomain.CurrentDomain.BaseDirectory + "Sys_prog.xml";
            /// <summary>
            /// Starts as "B" and becomes "A" only after a key is accepted.
            /// </summary>
            string Flagc = "B";
            public Register()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Any exception raised while closing is swallowed, so the handler never reports an error.
        /// </summary>
        public void Exit_Click(object sender, EventArgs e)
        {

            try
            {
               
                this.Close();


            }
            catch (Exception ex)
            { }

        }

        private void buy_click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://vendor-shop.example/purchase.html");
        }
        /// <summary>
        /// Reads every unused key into memory, then compares the typed key against each one in
        /// turn.
        /// </summary>
        private void reg_click(object sender, EventArgs e)
        {
            try
            {
                // Input that is empty or only whitespace never reaches the database.
                if (keys.Text.Trim() != "")
                {
                    DataSet ds = new DataSet();
                    Int32 fintxt = 0;
                    con.Open();
                    SqlCommand cmd = new SqlCommand(@"Select * from Keys where Status=0", con);
                    SqlDataAdapter adp = new SqlDataAdapter(cmd);
                    // The connection is closed before the loop, so the later update can reopen it.
                    adp.Fill(ds);
                    con.Close();
                    string fileact1 = fileact;
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        for (Int32 p = 0; p < ds.Tables[0].Rows.Count; p++)
                        {
                            // The input is trimmed but the stored key is not, and the match is
                            // exact and case-sensitive: " ab1 " matches "ab1" but not "AB1".
                            if (keys.Text.Trim() == ds.Tables[0].Rows[p]["Keys"].ToString() && ds.Tables[0].Rows[p]["Status"].ToString() == "0")
                            {
                                fintxt = 1;
                                String text = ds.Tables[0].Rows[p]["Keys"].ToString();
                                XmlDocument doc = new XmlDocument();
                                doc.Load(fileact1);
                                XmlDocument doc1 = new XmlDocument();
                                doc1.Load(fileact1);
                                XmlNodeList nodes1 = doc1.SelectNodes("Record/Code");
                                foreach (XmlElement node1 in nodes1)
                                {
                                    node1.SelectSingleNode("ActivationCode").InnerText = text;
                                    // The stored creation time is written as day, abbreviated
                                    // month, four-digit year and 12-hour time with an AM/PM
                                    // marker.
                                    node1.SelectSingleNode("Date").InnerText = Convert.ToDateTime(ds.Tables[0].Rows[p]["Created_on"]).ToString("dd-MMM-yyyy hh:mm:ss tt");
                                    node1.SelectSingleNode("IsUsed").InnerText = "1";
                                }
                                // The file is saved before the key is marked used, so if the
                                // update throws, the file is already changed and the catch shows
                                // the server error.
                                doc1.Save(fileact1);
                                con.Open();
                                SqlCommand cmdupd = new SqlCommand(@"Update Keys set Status=1 where Keys=@key", con);
                                cmdupd.Parameters.AddWithValue("@key", text);
                                cmdupd.ExecuteNonQuery();
                                Flagc = "A";
                                con.Close();
                                // If the owner is not a MainWindow, the cast throws and the catch
                                // handles it.
                                MainWindow MainWindow = (MainWindow)this.Owner;
                                MainWindow.Opacity = 0.3;
                                MainWindow.IsEnabled = false;
                                thanks tks =new thanks();
                                tks.Show();
                                MainWindow.Close();
                                // Returning here skips the invalid-key message below.
                                return;
                            }

                        }
                    }
                    // The flag is set only on a match, and a match returns early, so reaching this
                    // line means no key matched.
                    if (fintxt == 0)
                        WPFMessageBox.MessageBox.ShowInformation("Invalid Keys! Please contact Northwind Apps software support team.", "", false, MessageBoxOptions.None);
                }
                else
                {
                    WPFMessageBox.MessageBox.ShowInformation("Please enter activation keys!", "", false, MessageBoxOptions.None);
                }

            }
            catch (Exception ex)
            {
                // Connection, query, file and cast failures all end here with the same message.
                WPFMessageBox.MessageBox.ShowInformation("server error! Please contact Northwind Apps support team", "", false, MessageBoxOptions.None);
            }
        }


    }

}
