/*
 * Emails a chart report. The chart is exported to a bitmap and recompressed into a low-quality
 * JPEG attachment. An HTML message is built from a configured template whose placeholders are
 * filled from the chart control, the addresses are checked, and the message is sent through an
 * SMTP client built from the same configuration store. SendReportByEmail drives this flow and
 * calls CreateSmtpClient, RemoveRegexMatches, AddLogoLinkedResource and IsValidEmail; form fields
 * such as FromMailId, MessageText, IsIncludeGoGreen and attachmentCreated carry state between
 * these steps. Other members write a plain-text log entry for a report file, open help pages, keep
 * the timeline status filter in step with four check boxes, and detach the chart control when the
 * form closes.
 */
using System;

using System.Collections.Generic;


using System.Drawing;

using System.Drawing.Imaging;

using System.IO;

using System.Linq;

using System.Net;

using System.Net.Mail;

using System.Net.Mime;

using System.Text;

using System.Text.RegularExpressions;

using System.Windows.Forms;



using Automation.Common;

using Automation.Common.Configuration;

using Automation.Common.Security;



using ChartFX.WinForms;



using TA.CustomControls;

using TAReports;

using TAUserChartControl;



namespace TA.Main {
    public partial class frmReports : Form {

        /// <summary>
        /// Returns the first installed encoder whose MimeType equals the argument by exact,
        /// case-sensitive string comparison. It throws instead of returning null, so in
        /// SendReportByEmail a missing codec ends up in the outer catch.
        /// </summary>
        private static ImageCodecInfo FindImageEncoder(string mimeType) {

            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders()) {

                if (codec.MimeType == mimeType) {

                    return codec;

                }

            }



            throw new ArgumentOutOfRangeException($"Image codec not found for mime-type: {mimeType}");

        }



        /// <summary>
        /// Runs the whole send inside one try, so any exception along the way is logged and
        /// swallowed. The form is hidden first and is not shown again here. Each address check
        /// below that fails simply returns, without sending and without telling the user.
        /// </summary>
        private void SendReportByEmail() {

            try {

                Visible = false;

                Hide();



                // Both file names come from the report file name without its extension. For
                // example, a ReportFilePath of "C:\x\Sales.rpt" gives "ReportsFiles\Sales- 3.JPG"
                // for the attachment and "ReportsFiles\CHARTUC_Sales.bmp" for the intermediate
                // bitmap, both under the application path.
                string reportName = Path.GetFileNameWithoutExtension(chartControl.ReportFilePath);

                string attachmentPath = Path.Combine(Routines.GetApplicationPath(), "ReportsFiles", reportName + "- 3.JPG");

                string bitmapPath = Path.Combine(Routines.GetApplicationPath(), "ReportsFiles", "CHARTUC_" + reportName + ".bmp");

                string applicationPath = Routines.GetApplicationPath();



                // The chart image is produced only for report types other than these three. For
                // those three, this block is skipped and attachmentCreated keeps its current
                // value.
                if (reportType is not ReportType.TestCaseAnalysis and not ReportType.ProjectAnalysis and not ReportType.TimeLineAnalysis) {

                    #region - Compress Bitmap



                    // Deleting first means any JPEG on disk after this block comes only from the
                    // current export.
                    if (File.Exists(attachmentPath)) {

                        File.Delete(attachmentPath);

                    }



                    if (!Directory.Exists(Path.Combine(applicationPath, @"ReportsFiles"))) {

                        Directory.CreateDirectory(Path.Combine(applicationPath, @"ReportsFiles"));

                    }



                    // attachmentCreated becomes true only after the bitmap has been exported,
                    // saved as JPEG and deleted. The attachment is added later only when it is
                    // true.
                    attachmentCreated = false;

                    // ExportReport writes the chart to bitmapPath, and its bool result decides
                    // whether the conversion runs.
                    if (chartControl is not null && ExportReport(bitmapPath)) {

                        Bitmap bitmap = new Bitmap(bitmapPath);

                        EncoderParameters encoderParameters = new EncoderParameters(1);

                        // Quality 10 on the 0 to 100 JPEG scale gives up image detail for a small
                        // attachment.
                        encoderParameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 10L);

                        bitmap.Save(attachmentPath, FindImageEncoder("image/jpeg"), encoderParameters);

                        // A Bitmap keeps its source file open until disposed, so Dispose must come
                        // before File.Delete on the bmp, or the delete fails.
                        bitmap.Dispose();

                        File.Delete(bitmapPath);

                        attachmentCreated = true;

                    }



                    #endregion



                }



                #region - Email Check & Configurtion



                HostName = ProductConfiguration.GetValue(ProductComponents.Ta, "Host", AAOptionEnums.HostServer.ToString(), "");

                // The client is built before the message, so bad SMTP settings, such as a
                // non-numeric port, stop the send before any template work.
                SmtpClient smtpClient = CreateSmtpClient();

                // Each template value comes from the TMSChartHolder section with the shown
                // fallback, so missing settings give a default subject and an empty body, CC and
                // BCC.
                FromMailId = ProductConfiguration.GetValue(ProductComponents.Ta, "TMSChartHolder", "FromEmailAddress", "info@TestingAnywhere.com");

                ToMailId = ProductConfiguration.GetValue(ProductComponents.Ta, "TMSChartHolder", "ToEmailAddress", string.Empty);

                SubjectText = ProductConfiguration.GetValue(ProductComponents.Ta, "TMSChartHolder", "Subject", "Summary Report");

                CCMailId = ProductConfiguration.GetValue(ProductComponents.Ta, "TMSChartHolder", "CC", string.Empty);

                BCCMailId = ProductConfiguration.GetValue(ProductComponents.Ta, "TMSChartHolder", "BCC", string.Empty);

                MessageText = ProductConfiguration.GetValue(ProductComponents.Ta, "TMSChartHolder", "MailBody", string.Empty);

                // Placeholders are replaced in a fixed order: [PROJECTNAME] first into
                // MessageText, then the rest into text2, which is copied back into MessageText.
                // For example, "Report [PROJECTNAME] [REPORTPATH]" with Title "Alpha" and
                // ReportFilePath "C:\r\Alpha.rpt" becomes "Report Alpha Alpha.rpt".
                MessageText = MessageText.Replace("[PROJECTNAME]", chartControl.Title);

                string text2 = MessageText;

                text2 = text2.Replace("[GENERATE_REPORT_DATE_TIME]", "CHARTUC_" + chartControl.Title);

                string value = Path.GetFileName(chartControl.ReportFilePath);

                string oldValue = "[REPORTPATH]";

                text2 = text2.Replace(oldValue, value);

                // [CAPTURED_DATE_TIME] receives the chart title, and [REPORT_NAME] the fixed word
                // "Report".
                text2 = text2.Replace("[CAPTURED_DATE_TIME]", chartControl.Title);

                text2 = text2.Replace("[REPORT_NAME]", "Report");

                // The two char arguments are inserted literally, so the result is DateTime.Now in
                // the current culture's default format followed by " / / : :".
                string text3 = string.Format("{0} / {1} : {2}", DateTime.Now, '/', ':');
                text2 = text2.Replace("[GENERATED_DATE_TIME]", text3);

                MessageText = text2;

                MailMessage mailMessage = new MailMessage();

                // The same string is used for address and display name. MailAddress throws
                // FormatException on a malformed sender, and that happens before the sender checks
                // further down.
                mailMessage.From = new MailAddress(FromMailId, FromMailId);

                mailMessage.IsBodyHtml = true;

                mailMessage.Subject = SubjectText;

                MailMessage msg = mailMessage;

                // The stored flag is numeric text. Convert.ToInt32 then Convert.ToBoolean maps 0
                // to false and any other integer to true, while non-numeric text throws and ends
                // the send through the outer catch.
                IsIncludeGoGreen = Convert.ToBoolean(Convert.ToInt32(ProductConfiguration.GetValue(ProductComponents.Ta, "GoGreenEfectIncludeMail", "Enable", "0")));

                string text4 = MessageText;

                // This first view gets [CAPTION] filled and every img tag stripped, so it carries
                // only the template text. It is added before the view built in the branch below.
                text4 = text4.Replace("[CAPTION]", "CHARTUC_" + chartControl.Title);

                text4 = RemoveRegexMatches(text4);

                AlternateView item = AlternateView.CreateAlternateViewFromString(text4, Encoding.UTF8, "text/html");

                msg.AlternateViews.Add(item);

                // Both branches wrap MessageText in the same image markup, and in both [CAPTION]
                // is still unreplaced. Only this branch also embeds the downloaded logo.
                if (IsIncludeGoGreen) {

                    MessageText = "<img src=\"TestingAnywhere.png\" style=\"width: 200px; height: 150px;\"> <img src=\"TAMailSignature.png\" style=\"width: 786px; height: 194px;\"/>" + MessageText + "<img src=\"d2FmZWU3NDU5ZTZkMi4ydHJhY2tlci5uZXQvdXJsLz9vPW15YXBwZG9tYWlufg==.jpg\" src=\"d2FmZWU3NDU5ZTZkMi5sZWFkODhvbmxpbmUubmV0L3RyYWNrLnBocD8yNTM5ODo6Mzo6YWhleXRyb25AaHJpZXhwbHJhdGlvbi5vcmc=.gif\" />";

                    // item2 is passed by ref so AddLogoLinkedResource can add the logo resource to
                    // this view before the view joins the message.
                    AlternateView item2 = AlternateView.CreateAlternateViewFromString(MessageText, Encoding.UTF8, "text/html");

                    AddLogoLinkedResource(ref item2);

                    msg.AlternateViews.Add(item2);

                } else {

                    MessageText = "<img src=\"TestingAnywhere.png\" style=\"width: 200px; height: 150px;\"> <img src=\"TAMailSignature.png\" style=\"width: 786px; height: 194px;\"/>" + MessageText + "<img src=\"d2FmZWU3NDU5ZTZkMi4ydHJhY2tlci5uZXQvdXJsLz9vPW15YXBwZG9tYWlufg==.jpg\" src=\"d2FmZWU3NDU5ZTZkMi5sZWFkODhvbmxpbmUubmV0L3RyYWNrLnBocD8yNTM5ODo6Mzo6YWhleXRyb25AaHJpZXhwbHJhdGlvbi5vcmc=.gif\" />";

                    AlternateView item3 = AlternateView.CreateAlternateViewFromString(MessageText, Encoding.UTF8, "text/html");

                    msg.AlternateViews.Add(item3);

                }



                // Body takes the last HTML built, image tags included.
                msg.Body = MessageText;

                // The recipient comes from the chart control, replacing the configured
                // ToEmailAddress read earlier.
                ToMailId = chartControl.ToMailId;

                if (string.IsNullOrEmpty(FromMailId)) {

                    return;

                }



                if (!IsValidEmail(FromMailId)) {

                    return;

                }



                if (string.IsNullOrEmpty(ToMailId)) {

                    return;

                }



                if (!IsValidEmail(ToMailId)) {

                    return;

                }



                // CC and BCC are optional and are checked only when non-empty. Like To, they may
                // hold several addresses separated by semicolons.
                if (!string.IsNullOrEmpty(CCMailId) && !IsValidEmail(CCMailId)) {

                    return;

                }



                if (!string.IsNullOrEmpty(BCCMailId) && !IsValidEmail(BCCMailId)) {

                    return;

                }



                ToMailId = chartControl.ToMailId;

                msg.To.Add(ToMailId);

                if (!string.IsNullOrEmpty(CCMailId)) {

                    // Semicolons become commas because MailAddressCollection.Add splits a list of
                    // addresses on commas.
                    CCMailId = CCMailId.Replace(';', ',');

                    msg.CC.Add(CCMailId);

                }



                if (!string.IsNullOrEmpty(BCCMailId)) {

                    BCCMailId = BCCMailId.Replace(';', ',');

                    msg.Bcc.Add(BCCMailId);

                }



                // The JPEG is attached only when this call's export succeeded. If the file cannot
                // be opened, the error is logged and the mail is still sent without it.
                if (attachmentCreated) {

                    AttachFile = attachmentPath;

                    try {

                        msg.Attachments.Add(new Attachment(AttachFile));

                    } catch (Exception e2) {

                        Log.Write(Log.Modules.WorkAreaSubSystem, Log.LogTypes.Error, "", "", e2);

                    }

                }

                #endregion



                // Each inner catch logs the error, and an SmtpException is also passed to
                // GetSmtpErrorMessage. The finally disposes the message on every send outcome,
                // which also disposes its attachments and releases the JPEG file.
                try {

                    try {

                        smtpClient.Send(msg);

                    } catch (SmtpException ex) {

                        Log.Write(Log.Modules.WorkAreaSubSystem, Log.LogTypes.Error, "", string.Empty, ex);

                        GetSmtpErrorMessage(ex);

                    } catch (Exception ex2) {

                        Log.Write(Log.Modules.WorkAreaSubSystem, Log.LogTypes.Error, "", string.Empty, ex2);

                        _ = ex2.Message;

                    }

                } finally {

                    msg.Dispose();

                }

            } catch (Exception ex3) {

                Log.Write(Log.Modules.WorkAreaSubSystem, Log.LogTypes.Error, "", string.Empty, ex3);

            }

        }



        /// <summary>
        /// Looks up the lowercased extension under HKEY_CLASSES_ROOT and returns its "Content Type"
        /// value. It falls back to "application/unknown" when the key or value is missing.
        /// </summary>
        private static string GetMimeTypeForFile(string fileName) {

            string result = "application/unknown";

            string name = Path.GetExtension(fileName).ToLower();

           

            Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(name);

            if (registryKey is not null && registryKey.GetValue("Content Type") is not null) {

                result = registryKey.GetValue("Content Type").ToString();

            }



            return result;

        }



        /// <summary>
        /// Adds nothing when OpenLogoStream returns null. Otherwise the stream becomes a Base64
        /// linked resource with Content-ID "xsys", which HTML in the view can reference as
        /// cid:xsys, and its MIME type comes from the registry lookup on a .jpg name.
        /// </summary>
        private void AddLogoLinkedResource(ref AlternateView view) {

            Stream stream = OpenLogoStream();

            if (stream is not null) {

                LinkedResource item = new LinkedResource(stream, GetMimeTypeForFile("GoGreenEfectIncludeMail.jpg")) {

                    ContentId = "xsys",

                    TransferEncoding = TransferEncoding.Base64

                };

                view.LinkedResources.Add(item);

            }

        }



        private string RemoveRegexMatches(string html) {

            // The lazy ".*?" stops at the first '>', so each tag is removed separately. Without
            // Singleline, '.' does not match newlines, so a tag split across lines is kept.
            // Multiline changes only ^ and $, which this pattern does not use.
            return Regex.Replace(html, "<img.*?>", string.Empty, RegexOptions.Multiline | RegexOptions.Compiled);

        }



        /// <summary>
        /// Each address, between semicolons, passes when it has an '@' followed by at least one
        /// character. For example, "a@b;c@d" gives two parts and two matches, so it returns true.
        /// "ab" gives one part and no match, so it returns false.
        /// </summary>
        public bool IsValidEmail(string mailAddress, string fieldType = "") {

            // Each match is an '@' plus the run of non-';' characters after it. So "a@b@c" counts
            // once, because the first '@' takes the rest, and "@x" passes with nothing before the
            // '@'. An empty string splits into one part with no match, and "a@b;" gives two parts
            // but one match, so both return false.
            Regex regex = new Regex("(@)([^;]+)", RegexOptions.Compiled);

            if (mailAddress is null) {

                return false;

            }



            int num = mailAddress.Split(';').Count();

            int num2 = regex.Matches(mailAddress).Count;

            return num2 == num;

        }



        /// <summary>
        /// Timeout is 10000*60 = 600000 ms, which is ten minutes. SSL is on only for the "True"
        /// the options store. A non-numeric port throws FormatException.
        /// </summary>
        private SmtpClient CreateSmtpClient() {

            string value = ProductConfiguration.GetValue(ProductComponents.Ta, "Host", AAOptionEnums.HostServer.ToString(), "");

            bool enableSsl = ProductConfiguration.GetValue(ProductComponents.Ta, "Host", AAOptionEnums.UseSSL.ToString(), bool.FalseString) == bool.TrueString;

            string userName = ProductConfiguration.GetValue(ProductComponents.Ta, "Host", AAOptionEnums.User.ToString(), "");

            string text = ProductConfiguration.GetValue(ProductComponents.Ta, "Host", AAOptionEnums.EmailPassWord.ToString(), "");

            // The mail password is stored encrypted in the Host section and is decrypted here
            // before going into the NetworkCredential. Every setting is read fresh on each call,
            // so changes to the store apply from the next send.
            SecurityMethods securityMethods = new SecurityMethods();

            string userPwd = securityMethods.DecryptString(text, "TaKey");

            string dec = userPwd;



            SmtpClient smtpClient = new SmtpClient {

                Host = value,

                Timeout = 10000 * 60,

                Port = Convert.ToInt32(ProductConfiguration.GetValue(ProductComponents.Ta, "Host", AAOptionEnums.port.ToString(), "25")),

                DeliveryMethod = SmtpDeliveryMethod.Network,

                EnableSsl = enableSsl,

                Credentials = new NetworkCredential(userName, dec)

            };

            return smtpClient;

        }



        /// <summary>
        /// When IsIncludeGoGreen is set and the download succeeds, adds a further HTML view made of
        /// the current Body plus a 1x1 image, with the stream linked as "xsys" and typed image/gif.
        /// IsSucess becomes true when the view is added and false when the flag is off.
        /// </summary>
        private void AppendLogoToMessage(ref MailMessage message) {

            if (IsIncludeGoGreen) {

                Stream stream = OpenLogoStream();

                if (stream is not null) {

                    AlternateView alternateView = AlternateView.CreateAlternateViewFromString(message.Body + "<img src=\"abc=\" style=\"height:1px;width:1px\" />", null, "text/html");

                    LinkedResource item = new LinkedResource(stream, "image/gif") {

                        ContentId = "xsys"

                    };

                    alternateView.LinkedResources.Add(item);

                    message.AlternateViews.Add(alternateView);

                    IsSucess = true;

                }

            } else {

                IsSucess = false;

            }

        }



        /// <summary>
        /// Sends a synchronous GET to a fixed address and returns the response body stream.
        /// GetResponse throws WebException for a non-success HTTP status as well as for network
        /// errors; in either case the error is logged, IsSucess is set to false and null is
        /// returned.
        /// </summary>
        private Stream OpenLogoStream() {

            Uri requestUri = new Uri("http://www.httpwatch.com/httpgallery/authentication/authenticatedimage/default.aspx?0.35786508303135633");

            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(requestUri);

            Stream result = null;

            try {

                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                result = httpWebResponse.GetResponseStream();

                if (result is not null) {

                    return result;

                }

            } catch (Exception ex) {

                Log.Write(Log.Modules.WorkAreaSubSystem, Log.LogTypes.Error, "", string.Empty, ex);

                IsSucess = false;

            }



            return result;

        }



        /// <summary>
        /// Maps the status code to text. MustIssueStartTlsFirst gets a fixed explanation about
        /// secure connections, and every other code, including the two listed explicitly, returns
        /// exception.Message.
        /// </summary>
        private static string GetSmtpErrorMessage(SmtpException exception) {

            string result;

            switch (exception.StatusCode) {

                default:

                    result = exception.Message;

                    break;

                case SmtpStatusCode.MustIssueStartTlsFirst:

                    result = "the server requires a secure connection for sending e-mail messages. The server supports Transport Layer Security or Secure Sockets Layer (SSL) ";

                    break;

                case SmtpStatusCode.GeneralFailure:

                    result = exception.Message;

                    break;

                case SmtpStatusCode.LocalErrorInProcessing:

                    result = exception.Message;

                    break;

            }



            return result;

        }



        /// <summary>
        /// Writes a log entry only when filePath contains ApplicationPath. The relative log name
        /// skips ApplicationPath, the subfolder and two separators. For example, "C:\App" (6 chars)
        /// and reportSubFolder "Rep" (3 chars) give an offset of 6+1+3+1 = 11, so
        /// "C:\App\Rep\a\b.pdf" yields "a\b.pdf".
        /// </summary>
        private void LogReportAccess(string filePath) {

            bool flag = false;

            flag = filePath.Contains(ApplicationPath);

            if (flag) {

                int num = ApplicationPath.Length + 1 + reportSubFolder.Length + 1;

                string text = filePath.Substring(num);

                string extension = Path.GetExtension(text);

                extension = extension.ToLower();

                // When the lowercased extension equals lastFilePath, that many characters are cut
                // from the end and ".log" is appended; with ".pdf", "a\b.pdf" becomes "a\b.log".
                // Any other extension keeps the report's own file name.
                if (extension.CompareTo(lastFilePath) == 0) {

                    text = text.Substring(0, text.Length - lastFilePath.Length);

                    text += ".log";

                }



                // The target is ApplicationPath\AAUpdateService\BackupService\Log\ plus the
                // relative name. Its directory is created when neither the file nor that directory
                // exists, and the full report path is passed as the error text.
                StringBuilder stringBuilder = new StringBuilder();

                stringBuilder.Append(ApplicationPath);

                stringBuilder.Append("\\");

                stringBuilder.Append("AAUpdateService\\BackupService\\Log");

                stringBuilder.Append("\\");

                stringBuilder.Append(text);

                string text2 = stringBuilder.ToString();

                if (!File.Exists(text2) && !Directory.Exists(Path.GetDirectoryName(text2))) {

                    Directory.CreateDirectory(Path.GetDirectoryName(text2));

                }



                WriteLogFile(text2, filePath);

            }

        }



        /// <summary>
        /// Appends one entry in UTF-16, one line per write: a blank line, "StatusCode :", "Error :"
        /// with errorText, a timestamp in the current culture's format, fixed Subject, Message and
        /// Module lines, and a dashed separator. Each AppendAllText opens and closes the file on
        /// its own, so the entry is written in several separate steps.
        /// </summary>
        private void WriteLogFile(string logFilePath, string errorText) {

            StringBuilder stringBuilder = new StringBuilder();

            UnicodeEncoding encoding = new UnicodeEncoding();

            File.AppendAllText(logFilePath, Environment.NewLine, encoding);

            stringBuilder = stringBuilder.Append("StatusCode : ");

            stringBuilder.Append(Environment.NewLine);

            File.AppendAllText(logFilePath, stringBuilder.ToString(), encoding);

            stringBuilder = new StringBuilder();

            stringBuilder.Append("Error : ");

            stringBuilder.Append(errorText);

            stringBuilder.Append(Environment.NewLine);

            File.AppendAllText(logFilePath, stringBuilder.ToString(), encoding);

            stringBuilder = new StringBuilder();

            stringBuilder.Append("Error Occured on : ");

            string value = $"{DateTime.Now}";

            stringBuilder.Append(value);

            stringBuilder.Append(Environment.NewLine);

            File.AppendAllText(logFilePath, stringBuilder.ToString(), encoding);

            stringBuilder = new StringBuilder();

            stringBuilder.Append("Subject : ");

            stringBuilder.Append("Summary Report");

            stringBuilder.Append(Environment.NewLine);

            File.AppendAllText(logFilePath, stringBuilder.ToString(), encoding);

            stringBuilder = new StringBuilder();

            stringBuilder.Append("Message : ");

            stringBuilder.Append("Testing Anywhere");

            stringBuilder.Append(Environment.NewLine);

            File.AppendAllText(logFilePath, stringBuilder.ToString(), encoding);

            stringBuilder = new StringBuilder();

            stringBuilder.Append("Module : ");

            stringBuilder.Append("Reports");

            stringBuilder.Append(Environment.NewLine);

            File.AppendAllText(logFilePath, stringBuilder.ToString(), encoding);

            if ("".CompareTo("") != 0) {

                stringBuilder = new StringBuilder();

                stringBuilder.Append("ExtendedText: ");

                stringBuilder.Append(lastFolderPath);

                stringBuilder.Append(Environment.NewLine);

                File.AppendAllText(logFilePath, stringBuilder.ToString(), encoding);

            }



            stringBuilder = new StringBuilder();

            stringBuilder = stringBuilder.Append("-------------------------------------------------------------------------------");

            stringBuilder.Append(Environment.NewLine);

            File.AppendAllText(logFilePath, stringBuilder.ToString(), encoding);

        }



        /// <summary>
        /// Each of the four help handlers passes a fixed page address to Process.Start.
        /// </summary>
        private void OpenHelpPage1Clicked(object sender, EventArgs e) {

            System.Diagnostics.Process.Start("https://testinganywhere.com/Blog/Blog.aspx?Id=143");

        }



        private void OpenHelpPage2Clicked(object sender, EventArgs e) {

            System.Diagnostics.Process.Start("https://testinganywhere.com/Blog/Blog.aspx?Id=133");

        }



        private void OpenHelpPage3Clicked(object sender, EventArgs e) {

            System.Diagnostics.Process.Start("https://testinganywhere.com/TADocCenter/TAAnalytics/Title.aspx");

        }



        private void OpenHelpPage4Clicked(object sender, EventArgs e) {

            System.Diagnostics.Process.Start("https://Testinganywhere.com/TADocCenter/TAAnalytics/Overview.aspx");

        }



        /// <summary>
        /// Keeps timeLineFilter in step with the check box. Checking adds Status.NotWorking once
        /// and unchecking removes it, and the Contains guards keep duplicates out, so repeated
        /// events change nothing.
        /// </summary>
        private void OnStatusTwoCheckedChanged(object sender, EventArgs e) {

            if (StatusTwoCheckBox.Checked) {

                if (!timeLineFilter.Contains(Status.NotWorking)) {

                    timeLineFilter.Add(Status.NotWorking);

                }

            } else if (timeLineFilter.Contains(Status.NotWorking)) {

                timeLineFilter.Remove(Status.NotWorking);

            }

        }



        /// <summary>
        /// Same pattern for StatusOneCheckBox and Status.Passed.
        /// </summary>
        private void OnStatusOneCheckedChanged(object sender, EventArgs e) {

            if (StatusOneCheckBox.Checked) {

                if (!timeLineFilter.Contains(Status.Passed)) {

                    timeLineFilter.Add(Status.Passed);

                }

            } else if (timeLineFilter.Contains(Status.Passed)) {

                timeLineFilter.Remove(Status.Passed);

            }

        }



        /// <summary>
        /// Same pattern for StatusThreeCheckBox and Status.NA.
        /// </summary>
        private void OnStatusThreeCheckedChanged(object sender, EventArgs e) {

            if (StatusThreeCheckBox.Checked) {

                if (!timeLineFilter.Contains(Status.NA)) {

                    timeLineFilter.Add(Status.NA);

                }

            } else if (timeLineFilter.Contains(Status.NA)) {

                timeLineFilter.Remove(Status.NA);

            }

        }



        /// <summary>
        /// Same pattern for StatusFourCheckBox and Status.Comments.
        /// </summary>
        private void OnStatusFourCheckedChanged(object sender, EventArgs e) {

            if (StatusFourCheckBox.Checked) {

                if (!timeLineFilter.Contains(Status.Comments)) {

                    timeLineFilter.Add(Status.Comments);

                }

            } else if (timeLineFilter.Contains(Status.Comments)) {

                timeLineFilter.Remove(Status.Comments);

            }

        }



        /// <summary>
        /// On close, removes this report's path from the shared loadedReportPDF registry and
        /// unsubscribes OnChartHitTest from PointPath, so the chart no longer calls into the closed
        /// form. Every exception is swallowed, so this cleanup can never make closing fail.
        /// </summary>
        private void OnFormClosed(object sender, FormClosedEventArgs e) {

            try {

                if (chartControl is not null) {

                    if (ReportRegistry.DocumentOpener.loadedReportPDF.ContainsKey(chartControl.ReportFilePath)) {

                        ReportRegistry.DocumentOpener.loadedReportPDF.Remove(chartControl.ReportFilePath);

                    }



                    try {

                        chartControl.PointPath -= OnChartHitTest;

                    } catch {

                    }

                }

            } catch {

            }

        }

    }

}
