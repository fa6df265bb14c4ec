/*
 * Collects SharePoint and Exchange settings, checks them, saves them to a binary file under the
 * user's APPDATA folder, and hands the Exchange credentials to EmailExchange.Watch together with
 * this form. On load, the licensing manager runs first, then LoadConfigure restores the saved
 * fields, refills the category lists from SharePoint and, if Exchange credentials were saved,
 * calls Watch again. Choosing a category reloads the sub-category list through LoadSPList, and the
 * chosen IDs are kept in public fields that every save copies into ConfigureModel. The public
 * UpdateStatus and Connected/Disconnected methods move their work onto the UI thread, so they can
 * be called from other threads. SaveConfigure, btnExchangeConnect_Click and btnUpdate_Click all
 * write the same settings file.
 */
using Microsoft.Exchange.WebServices.Data;
using Microsoft.SharePoint.Client;
using SoftActivate.Licensing;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace ExchangeClient
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Folder handed to Logger.WriteErrorLog by every catch block in this form. It is built
        /// once from the APPDATA environment variable when the class is first used, so a change to
        /// that variable later has no effect.
        /// </summary>
        private static string LogPath = Environment.GetEnvironmentVariable("APPDATA") + @"\Chronodat\Help Desk Email Sync\Logs";
        /// <summary>
        /// Set by cmbCategory_SelectedIndexChanged to "ID;#Title". For example, item ID 7 titled
        /// "Network" gives "7;#Network"; the value stays "" until a category is selected.
        /// </summary>
        public string CategoryValue = "";
        /// <summary>
        /// Same "ID;#Title" form as CategoryValue, but set from the sub-category combo when its
        /// selection changes.
        /// </summary>
        public string SubCategoryValue = "";

        /// <summary>
        /// SubCategoryId and CategoryId hold the SharePoint item IDs of the current selections as
        /// strings. Every save path copies them into the settings, so they must be refreshed by the
        /// combo handlers before saving, or the old IDs are written.
        /// </summary>
        public string SubCategoryId = "";
        public string CategoryId = "";

        /// <summary>
        /// One Logger shared by all handlers. Each error line is built as the current time, a
        /// context phrase and the exception message.
        /// </summary>
        Logger objlog = new Logger();

        /// <summary>
        /// InitializeComponent creates the controls and wires the event handlers. Data loading
        /// waits for Form1_Load, which runs when the form is first shown.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Checks the fields in order (URL present, URL format, account, password) and stops at the
        /// first failure with a message box. Next it opens a client context, chooses the
        /// credentials in the same order as GetClientContext, and makes one round trip to prove the
        /// connection. On success it saves the settings and fills the category list.
        /// </summary>
        private void btnSharePointConnect_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (string.IsNullOrEmpty(txtSiteUrl.Text.ToString()))
                {
                    MessageBox.Show("Enter Help Desk web URL!", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                Regex regx = new Regex(@"((\w+:\/\/)[-a-zA-Z0-9:@;?&=\/%\+\.\*!'\(\),\$_\{\}\^~\[\]`#|]+)");
                if (!regx.IsMatch(txtSiteUrl.Text.Trim()))
                {
                    MessageBox.Show("Please check URL format! URL is not valid.", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (string.IsNullOrEmpty(txtAccount.Text.ToString()))
                {
                    MessageBox.Show("Enter SharePoint UserName/Account Name!", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (string.IsNullOrEmpty(txtPassword.Text.ToString()))
                {
                    MessageBox.Show("Enter SharePoint Password!", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                string SPOSite = txtSiteUrl.Text;
                string SPOUser = txtAccount.Text;
                string SPOPassword = txtPassword.Text;

                // The using block disposes the context when the block ends, including when an
                // exception jumps to the catch below.
                using (var clientContext = new ClientContext(SPOSite))
                {
                    if (clientContext != null)
                    {
                        // Windows authentication is tested first, so it wins even if the Online
                        // radio button is also checked. Only when it is off does the
                        // Online/on-premises choice decide between cloud credentials and a plain
                        // NetworkCredential.
                        if (chkauthentication.Checked)
                        {
                            clientContext.Credentials = CredentialCache.DefaultCredentials;
                        }
                        else if (rdobtnSPOnline.Checked)
                        {
                            // SharePointOnlineCredentials takes a SecureString, so the plain
                            // password is copied into one character by character.
                            var securePassword = new System.Security.SecureString();
                            foreach (char cc in SPOPassword.ToCharArray())
                                securePassword.AppendChar(cc);

                            clientContext.Credentials = new SharePointOnlineCredentials(SPOUser, securePassword);
                        }
                        else
                        {
                            clientContext.Credentials = new NetworkCredential(SPOUser, SPOPassword);
                        }
                        //currentweb
                        Web oWebsite = clientContext.Web;
                        // Load only queues the request. The connection is actually tested by
                        // ExecuteQuery, which throws if the URL or credentials are rejected.
                        // Web.Title, used in the success message, is only filled in after that
                        // call.
                        clientContext.Load(oWebsite);
                        oWebsite.Lists.GetByTitle("Requests");
                        clientContext.ExecuteQuery();

                        // SaveConfigure runs before LoadSPData, so it writes the combo text and
                        // IDs as they were before the lists are rebound. If LoadSPData then
                        // throws, the settings file already holds the new connection values.
                        SaveConfigure();
                        LoadSPData();
                        MessageBox.Show("Connection to " + clientContext.Web.Title + " is successful!.", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Any exception from the connection, the save or the list load ends up here. It is
                // logged with the time, and the user sees the exception text in a message box.
                Cursor.Current = Cursors.Default;
                objlog.WriteErrorLog(DateTime.Now.ToString() + ": Initial Conncetion Failed. Error: " + ex.Message + ".", LogPath);
                MessageBox.Show(ex.Message + "\nConnection failed. Please correct configuration info or contact Adminstrators for support." , "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stores the given flag in a LiceseModel and serializes it with BinaryFormatter.
        /// FileMode.Create replaces the file each time, so only the last value written remains. The
        /// target folder is different from the settings and log folders, and File.Open throws if
        /// that folder does not exist.
        /// </summary>
        private void SaveLicenseSettings(string Isvalid)
        {
            LiceseModel objp = new LiceseModel();
            objp.iRecycleBin = Isvalid;
            string s1 = Environment.GetEnvironmentVariable("APPDATA") + "\\Privovia\\Help Desk Email Sync\\ChronoSyncDatax.bin";
            using (Stream stream = System.IO.File.Open(s1, FileMode.Create))
            {
                BinaryFormatter bformatter = new BinaryFormatter();
                bformatter.Serialize(stream, objp);
            }
        }
        /// <summary>
        /// Handler for the license manager's validation event. A status other than LICENSE_OK
        /// writes "No" and calls Application.Exit. Otherwise it first writes "Yes", then reads the
        /// ProductId and ExpirationDate fields that the license template in Form1_Load declares.
        /// </summary>
        private void OnLicenseValidation(object sender, LicensingEventArgs args)
        {
            if (args.LicenseStatus != LICENSE_STATUS.LICENSE_OK)
            {
                SaveLicenseSettings("No");
                // Application.Exit asks every message loop to close and then returns to this
                // handler.
                Application.Exit();
            }
            else
            {
                SaveLicenseSettings("Yes");
                int productId = args.KeyValidator.QueryIntKeyData("ProductId");
                DateTime expirationDate = args.KeyValidator.QueryDateKeyData("ExpirationDate");
                string userName = args.RegistrationName;
                string userEmail = args.RegistrationEmail;
                bool isTrialLicense = args.IsTrial;
                if (productId < 0)
                {
                    // A negative ProductId changes the status in the event arguments and rewrites
                    // the file. The "Yes" written just above is replaced, so the stored flag ends
                    // as "No".
                    args.LicenseStatus = LICENSE_STATUS.LICENSE_WRONG_PRODUCT;
                    SaveLicenseSettings("No");
                }
            }
        }

        /// <summary>
        /// Builds the licensing UI manager from an inline XML template. That template declares the
        /// key layout with ProductId at offset 0 and ExpirationDate at offset 20, and these are the
        /// field names OnLicenseValidation queries. The manager subscribes the handler and then
        /// runs.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Exceptions from the licensing run and from LoadConfigure both land in the catch
            // below. They are logged and shown, and the form stays open.
            try
            {
                // Create UILicenseManager object.
                UILicenseManager objLicenseManager = new UILicenseManager(@"<?xml version='1.0' encoding='utf-8'?><LicenseTemplate version='3'><LicenseKey encoding='BASE32X' characterGroups='5' charactersPerGroup='5' groupSeparator='-' header='' footer=''><Data><DataFields><Field name='ProductId' type='Integer' size='20' offset='0' /><Field name='ExpirationDate' type='Date14' size='14' offset='20' /></DataFields><ValidationFields><Field name='RegistrationName' type='String' size='800' offset='0' /></ValidationFields></Data><Signature size='109'><SignaturePublicKey>AGUeDQELKEcpPZEHUKTlkAqSAKzB3yzuyc//qUYidLJsSBeNMQE=</SignaturePublicKey><SigningServiceUrl>http://licensing.helpdesk-vendor.example/LicencingService/</SigningServiceUrl><SigningServiceTemplateId>YOUR_SIGNING_TEMPLATE_ID</SigningServiceTemplateId></Signature></LicenseKey><Properties><General><BuyNowUrl>http://www.helpdesk-vendor.example/Help-Desk.aspx</BuyNowUrl><CompanyName>Privovia</CompanyName><ProductName>Help Desk Email Sync</ProductName>    <ProductSupportUrl>http://www.helpdesk-vendor.example/Help-Desk.aspx</ProductSupportUrl></General><Trial><TrialKeyValidationData>VFJJQUwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==</TrialKeyValidationData><TrialLicenseKey>YOUR-TRIAL-LICENSE-KEY</TrialLicenseKey></Trial><UserInterface onlineRegistrationEnabled='1' offlineRegistrationEnabled='1' color='#FFFFFF' backgroundColor='#468CC2' buttonColor='#65A5D6' buttonHoverColor='#A5C2D9'><CompanyLogoImage>data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAAEAAAABACAYAAACqaXHeAAAACXBIWXMAAAsTAAALEwEAmpwYAAAAB3RJTUUH4AobFB4A2FZNbgAAAAd0RVh0QXV0aG9yAKmuzEgAAAAMdEVYdERlc2NyaXB0aW9uABMJISMAAAAKdEVYdENvcHlyaWdodACsD8w6AAAADnRFWHRDcmVhdGlvbiB0aW1lADX3DwkAAAAJdEVYdFNvZnR3YXJlAF1w/zoAAAALdEVYdERpc2NsYWltZXIAt8C0jwAAAAh0RVh0V2FybmluZwDAG+aHAAAAB3RFWHRTb3VyY2UA9f+D6wAAAAh0RVh0Q29tbWVudAD2zJa/AAAABnRFWHRUaXRsZQCo7tInAAAQr0lEQVR4nL2baZBcV3XHf+fe9/p19/T0TPfso5E0kmwtthYjy0KWZHkBQxAQbBdxQZFAEQKVUBVsUgmVKso2FcK+hLB+CGu5AiE4ZcBmE8TGSLItJMuxZFu7RttIo9mnp2d6ee/dmw/dM9JosXpmevh/marX7517zv/es9xz74i1lrlCqjYm33rgzR0RrW/PB/ZmUSy11iwE1SRC0mBdjLIok8NIv4icigThoYHa2O6VR3u2b/re04fmTLkypJoEiIiy1pr/+OLDbbX9e//KutH3gF09Q3HGGHNEKfUDEfnOu/7lsV4REVvlGasqAQ/csz61dcP1D/aMjH0k4uh6gEJg6R+3DI5bRvKWbNGS96EYgikPrRR4GmIu1HqKuqjQEIeGuMJREAZ2NF0X/epnfrjja9v3nTpfNYWpIgGf/MCdm9YsbvnySDa/PsAJTgyFzqlhw1DOTho6XTgKmmoUC1KK+UnBKvtqp6P/+fZP/OQJEdHW2nC2eleFgG99dOtbWxprv3G6v7Dw+CDBqZHQCY3MWu7FcB3hupRifprhFQnn02945CdfqAYJsybghw/fe3Mx4Bd7u01Ldwa/EFhXVdf2KdBY1i2MZXLD57/6r48+89Bs5c2IABGJWGuLn//MJ5tt957nXuwOF2dDx2iMuliaBQSo84SmhCIdh1oPaiKC5wiq/J6xUAgtYwUYyVv6xw19Y5AtWi7lUkQIgpC2VHQgqcc/9+Uf/PILMzO9LG+mK6CjJd327rff+ZnDvf77QgNalQyG0t8aF5Y0KDrrFQlvektCgNDCcN7SNWg4MWgohCBlMSJgjCHiOBlX8aGf//I3/zOeywUzsWNGBHR0dDi33rrhg/l8/psiCsAAylhIRIQVzYrrGhTVcgU/hAN9hqMDITmfklyRwBrjCPgRz7vnqaee+tXg4OC0jVHXfuUCRMQFuOOO2+8fGxv7plLaAAio0MLitOINSzQrmqtnPICr4aY2xR2LHdprhSAEsdYREYuIm8/nH926devrL9axUkyLAGutv3z58s1BEH7YcVystQrAN7CmTXHzPE0yKoRmOlIrg7HQGBc2LNAsa1L4IUjJWxCRdKFQ+KeOjo5l1lp/OnIrJkBEHICVK1duzWQym0SkOOE9K5o01zdo4i4zzvmXjEbZtabAWKj1hBXNmkUNinCykFLh2NjYfZs2bdpY1jVS6UhOpS9aa4O1a9euX7Jkya1KKbA2gpQi+spWRcIrVXfTWlKXQCnIF3J0zFvMzWs3ISIMD/Vx7nw3Z8+eopDP44eKdNxyQ7OiZ9TihxZrrVZKYYx547Jly7Zba49WOmbFQXDLli1bmpqaPpXP5zc7jmOC0CrPgZWtmqWNClfNfvaDwKepuY0bV9xES0s7YRhe9FvAsWMHOXb8EH4xRyEUXu01HOgNMRa0EuP7vorH4493dXU98sILL+yvZMyKJuxNb3rTOxsbG/+zUChs1lpjrVWhLaW+9lpBy+yML6W1gI6OTm5avZ7WlnlTjAdwtGbVja9j7es2EE/U4SpLW21JfWvBWqscxyGfz9/b2dn56ObNm++sZOyKXMBa+zDQAQQT31hbikCJSCktBYYZR/5YLMGK5atpb1+A4zgE4RVSuggFv8i8eQsYzWbY99Jz1EajJf2mvukDa4B/BJ6+1tgVESAijUoplFLO1OeglaBkesZba3Fdl+bmVuZ3LKaluR3tOFhreS2XNMbgOhHcSBSsRV9h/SqlXK01IpKuRJeKg+BMICI4WuNGosSiMWpqEtQmUzSkG6mrS6H1heEriUUCWCyXzfksMGMCSoqUpqBQ9Ln99q20t3WQK+TQSldLv6mQElHGXL5HmClmk7UmIQKhCbFYpGqqXXEkrAmxJriwMZglKiLAWttnjMEYMxmdLh0+CHyMCZEqKXYliAhBGOIHpQxxlcwzUQkOVCKzIgJE5BPAaa7mMiIUC0XC4E9AQBAQ+kUMQq5s6iUjusBe4LOVyKyIgG3btj3e19f37ng8/kz50ZRqXxBy+XH8wL9iCVstKKUoFPMU/RyBEQbGSytBBETEBEGA53mPHT9+/C+3b9++oyKZlQ6+ffv2nceOHn2jdiIbPG1+3lRzYcenRMhmMxSLBfSVclOVoJUml8tRyI3hG0X3SMkHpBQcVTKZ/P2+ffu+tGfPngOVypxWFnhh794A2LV51YLHHnrvlnsGMzkArAiZzBD5fJ50WhMEM+pNXBNKa8bHs2RGRxjOw+lhg6NLsxgaQxiGO4GXpiOzKnWAiGJoaIDx8SzWlgoWpaq7Eqw1hKGlOJ7h2NkhXu2PTBZCFmw8Hh979tlnnz1z5kxuOnKromWpiLEMDPSSyQzhONWvr5RyyIz0cvhsPwf6oW/MXpwJBfg68Mdpy62Wgq4b4ey50/T1n8d1K96OV4xo1GPXy0d4YvdJzmZdHLGYcvXYmozwh6d/99MzZ870i0h0OnKrOlWjoyP09JylqamNWDR2xfLWWIvnOJzpH+bHT73I3iOnyRWnNnEESCfj3HHT9dy7eTV5P+TbT+5gx8tdZPOgVXn2TaldtmGhwzPRUki21uano3NVCYhGY3R3nyAer2HN6lvw/eJldUFNzOPQqfM8um03Lx49g75CrLBA73CWn+7cz64DJ+kdylLwfZQIWpVqzcBAPKLYuFDTEJsozaePqkYqay1hGNDdfYKuroNTNjuT8Fy6+0fYffAkrnP1PYNWijA0nOkbphgEiEjpnKG89W6MC1s6FS0JubwsnQaqHq20E2FkdISDh14hHq+loaGZiX3cbGEBV8HyJsXKZoWjS5YLwkwPuKpftVhDxHEZHR1m954d9PWfx9qLCseCz7zGOm5Z0TlZ01eCmCusaFK8+XqHtfM0Wlen5J6TfoC1Fq0dcrlxnn/+aVatXMf8+YtwHIexXIElbY18cOsGfvx7jxcOnyZX8Kd862hN3NMk3JB0TGhNCA1xwdGU64xZrfopmLOGiLUWESEMQ/a9vBcdidHe1oEC/DCkOVXL39+75ZJvDAbNseNHeOXlXShxpmSSubjMMqcdoYnj0WQyRRBC7+AwroKaWBTXcSb3DaEJKRQDxsZzGBSiNMnaFJnM4JzuLmGOCZhYBbXJNNpxscZQCA0FP3vVb0TAjUSpqU0xMtKPyBx1l8qYu60bF/p8iWQKx3Ew5tpBz5iQiBclUVtXUZ9wtpgTAkRpwsAnmqhn3ds/RKpl4eRquOa3pb0tLYtXsfYt70eUxhozZ32GqruAiCL0CzQtWM76ez9MqrWTvlefI5PPYoLiNQ2xxqC9GMnWhSxYfBPp9sX88WffYnTgHFq7U1NqFVA1Wi2CImTIayFx14Ns/pvPk2rtBCCWaka7EWx4bRewJkBHa4gkmwBoXbKa2/7ua+hb3s+oU48ipHo94SqtgEBcTseX09t+F2/deBN3X5ec0rD06ltQroc1IaWW3dVhwwAnGsera5x8Vh91eNc97+Ani29j5+4/0nH+adrzx5EqrIYZEVBqg8Ow08Cx+ls5lFjL6gXNPLAuzaKUh7HlkyJrQQQ3lkC7MURU2aevvBJEaURpnGgN2vXAGhBVOju08Ber0yxtup3vvLCKnWfPsWJ0F0tG9xAnN+Mu+bQImLgJuvjjz8x74vwujre+Hlcs71mT4s9X1FETKXnU5DHZRVp5dQ0URnoxgX/Vnr4NA5x4LZFEqvz9BQ+dkLmmLcYjb2jlv/dFePxAAy813E3nyB7WfeVLncDzEzpWbFOlqWbjw4+3N627433jQ+c+5IjXGYbWtiddeXBjM6tbY9c8G8yePcbA4T0URgdQ+spuYAKfWEM7DctuId447zXlBcay89QYX3+uj0whtEqLBPnC/ljz/K+f2Padx/Z948HBSux6TQKiqRa54ys7b9CO+w9hPne/OG6ivBrVhvk1fOTWJlKxygoVfyxD7/4/kO05jo7ErvhOWMxRt3AljTdswPHiFcntzvh8cUcvB/ryqPJlrdAv9rmJ1PfGz3V986mP3nrytb6/KgFve2xgnZ/pewit36ZQCrDGInWe4p0r67l/VWrCxa+N8os9L/4vwydfwYkm4NI4oDRBbpSmGzfSsPSWUu6/RmN14h5iYODbe/r5zZEM475FlVsHJgxyovWPnNr0Z5+8L33kSjIuG+H6+x687p6fZ7/vD/fuVo779rLxFEMrK5qifPzOVu5flcJUajxMvhipqcf14pcbD2BC3HgSN1Zb+qSCrvLE8Frgb9c38tFNzSyoi1AMrQAo7UQF+evicN+r7/jp8Bfmbbyn9TIZF6+ANR/+t1uW/NkHPpc7f+ZOIt6UF62FuCu0J10WpzwWpiIsSkXoTHmkYrqizJw9d5yBw3soZgYRPdV1rAmJpdtoWLaeWEPbNWUZC/3jAV2DBbqGipwcLtI1WOBcNqAQ2Msmx4YQqev40bEnPvapV77/769MIUBE1PpP/Ea3rH79fxX6++5TESkCFbd2k55iYX2JkIX1ERanPebXRSazwgSK2WH6D+5itPtIKc1dbJBfpH7RKtJLb8aJ1kz5baRgODVUoGuowIlhn67BAqczPtmimUZJpAJjxx0xC77b9eT3Pnb48QeGrbVh+bqLNbc+/NQDaGcjEWE6xgNkCob95/PsP19qyI7kQ1a1xnjkrlbaa8sR31oiiXoiNUlsGMAlBFgTEEmmcaI1WHuh9j/UX+Ch352jZ9S/jNDppX7jKBHQdoMVs8Va+ziUY8Cm7/9W6la2vLPYe6ZVIcVpyb0CaiKK3mzAkwczF2lbUteJ1paywMVrVAQdrbng/2Xjx33Dzw4MM+4bom41qnbPWs4svfFd710/8UQBxHORux2j261YwM76VCPqKIbzIX84kWUoN/Us361JEkmmp1aDxhCta8SJllJfWI5LPaMB20+MUQgMker0AEVQjtH+mts+/at1UCbAhPIWrJue5jXbqyIwFi2QLYb88nCGQmgnC6VITRKvNjVlY2StwatrQnsl39ciDOdDfn1khMDYculdzd6ALLfI3VAmQMTeJtqvFe1XbRTPEcZ9wy8OjZAtlIwNjcWN1xFJpEvXXMqwpkSAE40TlA3tzfr8+sgoAE5V/wPDBdxFAhsB1Fu+e6TJTXQsCnKugFu1kYwtpc6hXMj2E2PkA4tWpeIhkqhHRE/6utJ6sv53lGW0YHj21DjZQqmkr3ZjqDg6SG3H0uve9sNTKWUdvQaYk8bbxMw9cTBDb9Znou7SXgyvvnEyDnj1pX5BCYqjg3m2Hc3gOXPXELXWRoNicY0SY1YwRwRM4Nhgnld6C5N+7ERriNY1TXZ3ouV+AUAxNLx8vsCJoVkno2vBE2VvUMAS5pgAzxF+ezRDV9ko49ag6lonV4Cub8fo0gp4qSfPjpOjl+X8OUAEo5YoK7KQOSbAVYrdZ8Y52F8ALI6ridU1lLq+IsRTjZNnBC/15Hm5J0/UmXMCXAsLlMXMY47b46G1OBqeOz3Gkf48GnDcCNFkA15tGsdxUcDe7jH2nRvH1TKZDeYQjgjtSiFNzDEBADWu4vlTY/xfT+kKT6giFFOLKNYtwJSzwbOnx9h/Pk/Cm9vDkDIcY2hRYFNU76zxqgjL/xu4r6dA92iA53n49QsI6+fjOprDA0UO9RcJjK1y0XNVaKVsShlDgj8BAQC1EcVL53Js78riOA4NDY00NqQRUWw7MsLxwQKJuQ9+E1BYSf4/of0WHd+L+/cAAAAASUVORK5CYII=</CompanyLogoImage><FormCloseButtonImage>data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAABQAAAAUCAYAAACNiR0NAAAABHNCSVQICAgIfAhkiAAAAAFzUkdCAK7OHOkAAAAEZ0FNQQAAsY8L/GEFAAAACXBIWXMAAA7EAAAOxAGVKw4bAAAAGXRFWHRTb2Z0d2FyZQB3d3cuaW5rc2NhcGUub3Jnm+48GgAAA+BJREFUOE+tVM1PU1kcPY9+4WAJLQJCaQURkCIDiivCRlcmJqOiJm5NXBsXajSa+K3RaEz8C9wZFRVBEjSujOhsHEYjKsOH9EFbpqVQBOzXa6/nvj6BqrObkzze436ce37nnl8VQeB/RJ7xxvSrV3hSX4/ehgYEnj41Rv8b/t5edFVWoruqCtOvXxujhFQYevlSkEi8P3hQDB46JPpaW4X66JGc+iV8nZ2i1+sVf7W1iT83bxbdbrcI9ffrc3rJ3bW1qNm2DaUeD7SFBUT8fgSHhlB/8iQ8e/YYR2ehPnyID2fPoszhgENRAJMJU5EIQrOz+MPny5ZMVticTohEAqlgEKVlZXDV1eHTxYtQHzzQiSTU+/fx4cwZuMrLscZmQ2J8HJlYDGarleZl3dMV+nt6MHTtGipbWuCw25GamIC1pAQzMzMYffMGm65cAbXg3fHjqGY1RVQWGxmBpbQU4XgcU1++oOX6dVTs2JEllMxqZyeGb92Cu6kJTkmqqrBxw+zXr/hE0xWS1Dc3ozCVQlySrV2LEOcCLLfx/Hm4d+2SNMuEErK8f27cQPWWLXDk50OjUjNJFzMZiHQadlqSGB2FiZaESaZOTsJ77hw8u3cbDCtiI+HZuxe1R45ghBGaI4GNXmV4QYU0vogeaVRtLS5GNJnEGIm99HMlmUSOwu+YfPwY7y9cwCbevF3TkKGSDAkU3uz86tV4ywS0shLXzp3GjmXkKFwCFWk0W1CJWFxEemAAJsYpj+OCSk308xc6dPxEKH18d+IEvO3tKKDhsb4+mDdsgMKMJoeHURiNoo7ffx8+DN+9e8auZeSUPNHVhcHTp+GuqMAaDqc+fkQ+Y7LAMhWqs5Ms/vkzzOvWIcx5NRRC46VL8OzbZzCsIJygbzK0ZQysk6VK31Zt3Ig5hnaI33kstdblQhHnEmNjWVL66+chDWyAqv37lwmDz57h7dGjKOHmYm7QAgGsYplRqhpn57QwnwwiBlhmNfPnpIYYu8TidmOaaQiw7X7nJbl54zphz/r1KJe9SbIk+/E3tt0sFQXn5nJKkn08eOoUKgoK4ORhcd68mX7OcK2PkeqgBfqlZCg9xZ5U2CHWmhpEeOrU/DwaL1/O8cfT0aG3YYChDjHksmyFDSCoXpH9TOiEbXfuIEw1YUYkyknZUk3cKIP+I2RZzVev6oTTbMMw31PhMNrv3tXnly7l3xcv0H/ggN5i3ps3UcLQalyc5qY0x4xl+i+LiU/k+XMMHzumj229fRuV27fr30uE8k+Gn0kSaLQgyWAn+KT4v3zkMovFwsybYGOZVj5ms1kfs/CdDTTwDc31EnNvcRCPAAAAAElFTkSuQmCC</FormCloseButtonImage><OfflineRegistrationEmail>support@helpdesk-vendor.example</OfflineRegistrationEmail><OfflineRegistrationPhone/></UserInterface></Properties></LicenseTemplate>");

                // Subscribe to LicenseValidation event.
                objLicenseManager.LicenseValidation += new LicensingEventDelegate(OnLicenseValidation);

                // Display the User Interface form if no license key can be loaded or the existing one is invalid.
                objLicenseManager.Run();
                // Restores the saved settings only after Run has returned, so the license check
                // runs before any SharePoint or Exchange call made during loading.
                LoadConfigure();
            }
            catch (Exception ex)
            {
                // The message box repeats ex.Message twice, once before and once after the fixed
                // text.
                objlog.WriteErrorLog(DateTime.Now.ToString() + ": Form Load Failed. Error: " + ex.Message + ".", LogPath);
                MessageBox.Show(ex.Message + "\nConnection failed. Please correct configuration info or contact Adminstrators for support." + " Error: " + ex.Message, "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Returns silently when the settings file is missing, so the form starts blank on first
        /// use. Any failure while reading or applying the file is only logged.
        /// </summary>
        private void LoadConfigure()
        {
            string settingsFile = Environment.GetEnvironmentVariable("APPDATA") + @"\Chronodat\Help Desk Email Sync\HelpDeskSyncEmaildata.bin";
            if (System.IO.File.Exists(settingsFile))
            {
                // FileMode.Open keeps the file as it is; the stream is closed by the using block
                // even when Deserialize throws.
                using (Stream stream = System.IO.File.Open(settingsFile, FileMode.Open))
                {
                    try
                    {
                        BinaryFormatter bformatter = new BinaryFormatter();
                        // The binder limits the types the formatter will build while reading this
                        // file.
                        bformatter.Binder = new ConfigureModelBinder();
                        ConfigureModel objp = (ConfigureModel)bformatter.Deserialize(stream);

                        // Setting the URL text raises txtSiteUrl_TextChanged, which may check the
                        // Online radio button. The saved flags applied just below are set
                        // afterwards, so they have the final say.
                        txtSiteUrl.Text = objp.SPSite;
                        txtAccount.Text = objp.Account;
                        txtPassword.Text = objp.Password;

                        // The flag is stored as the string "True" or "False". Any other value,
                        // including null, counts as unchecked. Changing the checkbox raises
                        // chkauthentication_CheckedChanged, which may move the radio buttons
                        // before the next statement sets them.
                        if (objp.IsWindowsAuth == "True")
                        {
                            chkauthentication.Checked = true;
                        }
                        else
                        {
                            chkauthentication.Checked = false;
                        }
                        // Anything other than "True" selects on-premises. Because the two buttons
                        // share a group, checking one clears the other.
                        if (objp.IsSPOnline == "True")
                        {
                            rdobtnSPOnline.Checked = true;
                        }
                        else
                        {
                            rdobtnonPremise.Checked = true;
                        }
                        // The category list is loaded only when all three connection fields are
                        // filled. Binding the combo raises its SelectedIndexChanged handler, which
                        // in turn loads the sub-categories for the first category.
                        if (txtSiteUrl.Text.ToString() != "" && txtAccount.Text.ToString() != "" && txtPassword.Text.ToString() != "")
                        {
                            LoadSPData();
                        }
                        // The category has to be selected before the sub-category, because that
                        // selection rebinds cmbSubCategory to the chosen category's children.
                        // FindStringExact returns -1 when the saved title is not in the list, and
                        // setting SelectedIndex to -1 clears the selection.
                        if (objp.Category != "")
                        {
                            cmbCategory.SelectedIndex = cmbCategory.FindStringExact(objp.Category);
                        }
                        if (objp.SubCategory != "")
                        {
                            // Searches the sub-category list that was just rebound for the saved
                            // category. A saved sub-category from another category is therefore
                            // not found and gives -1.
                            cmbSubCategory.SelectedIndex = cmbSubCategory.FindStringExact(objp.SubCategory);
                        }
                        if (objp.Email != "")
                        {
                            txtRequestedFor.Text = objp.Email;
                        }
                        if (objp.AssignedToEmail != "")
                        {
                            txtAssignedTo.Text = objp.AssignedToEmail;
                        }
                        if (objp.ExchangeUserName != "")
                        {
                            txtExchangeUser.Text = objp.ExchangeUserName;
                        }
                        if (objp.ExchangePwd != "")
                        {
                            txtExchangePwd.Text = objp.ExchangePwd;
                        }

                        // Watch is called again only when both Exchange values were saved. If
                        // LoadSPData threw earlier, control has already jumped to the catch and
                        // this step is skipped.
                        if (objp.ExchangeUserName != "" && objp.ExchangePwd != "")
                        {
                            // A single-row table, so the loop below runs exactly once, with the
                            // values from the text boxes just filled in.
                            DataTable dt = new DataTable();
                            dt.Columns.Add("EmailID", typeof(string));
                            dt.Columns.Add("Password", typeof(string));
                            dt.Rows.Add(txtExchangeUser.Text.ToString(), txtExchangePwd.Text.ToString());
                            foreach (DataRow dr in dt.Rows)
                            {
                                EmailExchange objEmailExchange = new EmailExchange();
                                objEmailExchange.EmailID = (string)dr[0];
                                objEmailExchange.Password = (string)dr[1];
                                // Passes this form to Watch, giving EmailExchange access to the
                                // public status methods below.
                                objEmailExchange.Watch(this);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        objlog.WriteErrorLog(DateTime.Now.ToString() + ": Load Configure Failed. Error: " + ex.Message + ".", LogPath);
                    }
                }
            }
        }

        /// <summary>
        /// Used by LoadConfigure and ReadConfigure. It compares only the full type name and ignores
        /// the assembly name. Any other name the formatter asks to bind throws
        /// SerializationException, which ends Deserialize with that exception.
        /// </summary>
        private sealed class ConfigureModelBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(ConfigureModel).FullName)
                {
                    return typeof(ConfigureModel);
                }
                throw new SerializationException("Unexpected type in settings file: " + typeName);
            }
        }

        /// <summary>
        /// Saves the current control values as one ConfigureModel. Text fields are trimmed, so "
        /// user " is stored as "user". Boolean choices are stored as the strings "True" and
        /// "False", the form LoadConfigure compares against. FileMode.Create replaces the previous
        /// file completely.
        /// </summary>
        private void SaveConfigure()
        {
            ConfigureModel objp = new ConfigureModel();
            objp.SPSite = txtSiteUrl.Text.Trim();
            objp.Account = txtAccount.Text.Trim();
            objp.Password = txtPassword.Text.Trim();
            // The combo's displayed Text is saved, not its value. LoadConfigure later finds the
            // entry again by this exact title.
            objp.Category = cmbCategory.Text.Trim();
            objp.SubCategory = cmbSubCategory.Text.Trim();
            objp.SubCategoryId = this.SubCategoryId;
            objp.CategoryId = this.CategoryId;
            objp.Email = txtRequestedFor.Text.Trim();
            objp.AssignedToEmail = txtAssignedTo.Text.Trim();
            objp.ExchangeUserName = txtExchangeUser.Text.Trim();
            objp.ExchangePwd = txtExchangePwd.Text.Trim();
            if (chkauthentication.Checked)
            {
                objp.IsWindowsAuth = "True";
            }
            else
            {
                objp.IsWindowsAuth = "False";
            }

            // IsSPOnline is taken from the on-premises button, not the Online one. With only these
            // two buttons in the group, the two readings agree whenever one of them is checked.
            if (!rdobtnonPremise.Checked)
            {
                objp.IsSPOnline = "True";
            }
            else
            {
                objp.IsSPOnline = "False";
            }
            string settingsFile = Environment.GetEnvironmentVariable("APPDATA") + @"\Chronodat\Help Desk Email Sync\HelpDeskSyncEmaildata.bin";
            using (Stream stream = System.IO.File.Open(settingsFile, FileMode.Create))
            {
                BinaryFormatter bformatter = new BinaryFormatter();
                bformatter.Serialize(stream, objp);
            }
        }

        /// <summary>
        /// Checks the Exchange fields first and then the same fields btnUpdate_Click checks. It
        /// writes the settings and then calls Watch with the Exchange credentials. Unlike the other
        /// buttons, failures here go to the log text box through UpdateStatus instead of a message
        /// box.
        /// </summary>
        private void btnExchangeConnect_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Each failed check returns right after its message, so only the first missing
                // field is reported.
                if (string.IsNullOrEmpty(txtExchangeUser.Text.ToString()))
                {
                    MessageBox.Show("Enter Exchamge UserName/Account Name!", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (string.IsNullOrEmpty(txtExchangePwd.Text.ToString()))
                {
                    MessageBox.Show("Enter Exchamge Password!", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (string.IsNullOrEmpty(txtSiteUrl.Text.ToString()))
                {
                    MessageBox.Show("Enter Help Desk web URL!", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                Regex regx = new Regex(@"((\w+:\/\/)[-a-zA-Z0-9:@;?&=\/%\+\.\*!'\(\),\$_\{\}\^~\[\]`#|]+)");
                if (!regx.IsMatch(txtSiteUrl.Text.Trim()))
                {
                    MessageBox.Show("Please check URL format! URL is not valid.", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (string.IsNullOrEmpty(txtAccount.Text.ToString()))
                {
                    MessageBox.Show("Enter SharePoint UserName/Account Name!", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (string.IsNullOrEmpty(txtPassword.Text.ToString()))
                {
                    MessageBox.Show("Enter SharePoint Password!", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (string.IsNullOrEmpty(cmbCategory.Text.ToString()))
                {
                    MessageBox.Show("Select Category Value!", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (string.IsNullOrEmpty(cmbSubCategory.Text.ToString()))
                {
                    MessageBox.Show("Select Sub-Category Value!", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (string.IsNullOrEmpty(txtRequestedFor.Text.ToString()))
                {
                    MessageBox.Show("Enter alternate Email-ID for Requested For!", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (string.IsNullOrEmpty(txtAssignedTo.Text.ToString()))
                {
                    MessageBox.Show("Enter alternate Email-ID for AssignedTo!", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The same snapshot SaveConfigure builds, written out here before Watch is called.
                // The saved file is therefore up to date even if Watch throws.
                ConfigureModel objp = new ConfigureModel();
                objp.SPSite = txtSiteUrl.Text.Trim();
                objp.Account = txtAccount.Text.Trim();
                objp.Password = txtPassword.Text.Trim();
                objp.Category = cmbCategory.Text.Trim();
                objp.SubCategory = cmbSubCategory.Text.Trim();
                objp.SubCategoryId = this.SubCategoryId;
                objp.CategoryId = this.CategoryId;
                objp.Email = txtRequestedFor.Text.Trim();
                objp.AssignedToEmail = txtAssignedTo.Text.Trim();
                objp.ExchangeUserName = txtExchangeUser.Text.Trim();
                objp.ExchangePwd = txtExchangePwd.Text.Trim();
                if (chkauthentication.Checked)
                {
                    objp.IsWindowsAuth = "True";
                }
                else
                {
                    objp.IsWindowsAuth = "False";
                }

                if (!rdobtnonPremise.Checked)
                {
                    objp.IsSPOnline = "True";
                }
                else
                {
                    objp.IsSPOnline = "False";
                }
                string settingsFile = Environment.GetEnvironmentVariable("APPDATA") + @"\Chronodat\Help Desk Email Sync\HelpDeskSyncEmaildata.bin";
                using (Stream stream = System.IO.File.Open(settingsFile, FileMode.Create))
                {
                    BinaryFormatter bformatter = new BinaryFormatter();
                    bformatter.Serialize(stream, objp);
                }

                // A single-row table holding the untrimmed text box values. The file above stores
                // trimmed copies, so Watch receives any surrounding spaces that were typed.
                DataTable dt = new DataTable();
                dt.Columns.Add("EmailID", typeof(string));
                dt.Columns.Add("Password", typeof(string));
                dt.Rows.Add(txtExchangeUser.Text.ToString(), txtExchangePwd.Text.ToString());
                foreach (DataRow dr in dt.Rows)
                {
                    EmailExchange objEmailExchange = new EmailExchange();
                    objEmailExchange.EmailID = (string)dr[0];
                    objEmailExchange.Password = (string)dr[1];
                    objEmailExchange.Watch(this);
                }
                
                // Only reached when Watch returns without throwing.
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                objlog.WriteErrorLog(DateTime.Now.ToString() + ": Exchange Connection Failed Error: " + ex.Message + ".", LogPath);
                // Logs the failure to the error file and also appends the same text, with a
                // timestamp, to the on-screen log.
                UpdateStatus(DateTime.Now.ToString() + ": Connection failed. Please correct configuration info or contact Adminstrators for support." + " Error: " + ex.Message);
            }
        }
        /// <summary>
        /// Invoke waits until the UI thread has run the delegate, so a background caller is blocked
        /// until its line has been appended. Each message gets its own line because a newline is
        /// added after it.
        /// </summary>
        public void UpdateStatus(string statusval)
        {
            // TextBox.AppendText requires calling from a thread on the same thread as the form
            // "this.InvokeRequired" is "true" from a non-GUI thread (e.g. a thread that doesn't have BeingInvoked/AppendText on it)
            if (textBoxTx.InvokeRequired)
            {
                // Callback the same function but on the GUI thread
                textBoxTx.Invoke(new Action(delegate { textBoxTx.AppendText(statusval + Environment.NewLine); }));
            }
            else
            {
                // This can be called directly as we're on the same thread
                textBoxTx.AppendText(statusval + Environment.NewLine);
            }
        }
        /// <summary>
        /// The connected icon and the disconnected icon are placed at the same point, and so are
        /// their two labels. Callers are expected to show one pair and hide the other. Each of the
        /// four setters moves to the UI thread on its own.
        /// </summary>
        public void ConnectedEnableStatus(bool statusval)
        {
            if (lblStatusConnected.InvokeRequired)
            {
                // Callback the same function but on the GUI thread
                lblStatusConnected.Invoke(new Action(delegate { lblStatusConnected.Visible = statusval; }));
            }
            else
            {
                // This can be called directly as we're on the same thread
                lblStatusConnected.Visible = statusval;
            }
        }
        /// <summary>
        /// Shows or hides the green "Connected" text that sits beside the icon; it starts hidden.
        /// </summary>
        public void ConnectedEnableStatusLabel(bool statusval)
        {
            if (lbl_Connected.InvokeRequired)
            {
                // Callback the same function but on the GUI thread
                lbl_Connected.Invoke(new Action(delegate { lbl_Connected.Visible = statusval; }));
            }
            else
            {
                // This can be called directly as we're on the same thread
                lbl_Connected.Visible = statusval;
            }
        }

        /// <summary>
        /// Controls the disconnected icon, which starts hidden and sits exactly under the connected
        /// one.
        /// </summary>
        public void DisconnectedEnableStatus(bool statusval)
        {
            if (lblStatusDisconnected.InvokeRequired)
            {
                // Callback the same function but on the GUI thread
                lblStatusDisconnected.Invoke(new Action(delegate { lblStatusDisconnected.Visible = statusval; }));
            }
            else
            {
                // This can be called directly as we're on the same thread
                lblStatusDisconnected.Visible = statusval;
            }
        }
        /// <summary>
        /// Controls the red "Disconnected" text, which shares its position with lbl_Connected.
        /// </summary>
        public void DisconnectedEnableStatusLabel(bool statusval)
        {
            if (lblDisconnected.InvokeRequired)
            {
                // Callback the same function but on the GUI thread
                lblDisconnected.Invoke(new Action(delegate { lblDisconnected.Visible = statusval; }));
            }
            else
            {
                // This can be called directly as we're on the same thread
                lblDisconnected.Visible = statusval;
            }
        }
        /// <summary>
        /// Delegate type with the same signature as UpdateStatus: one string and no return value.
        /// </summary>
        public delegate void SetTextCallback(string text);
        /// <summary>
        /// Same checks and the same file write as the Exchange button, except that the Exchange
        /// fields are not required. It saves without connecting to anything.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (string.IsNullOrEmpty(txtSiteUrl.Text.ToString()))
                {
                    MessageBox.Show("Enter Help Desk web URL!", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                Regex regx = new Regex(@"((\w+:\/\/)[-a-zA-Z0-9:@;?&=\/%\+\.\*!'\(\),\$_\{\}\^~\[\]`#|]+)");
                if (!regx.IsMatch(txtSiteUrl.Text.Trim()))
                {
                    MessageBox.Show("Please check URL format! URL is not valid.", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (string.IsNullOrEmpty(txtAccount.Text.ToString()))
                {
                    MessageBox.Show("Enter UserName/Account Name!", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (string.IsNullOrEmpty(txtPassword.Text.ToString()))
                {
                    MessageBox.Show("Enter Password!", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The combos are only filled after a successful SharePoint connection, so until
                // then these checks stop the save.
                if (string.IsNullOrEmpty(cmbCategory.Text.ToString()))
                {
                    MessageBox.Show("Select Category Value!", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (string.IsNullOrEmpty(cmbSubCategory.Text.ToString()))
                {
                    MessageBox.Show("Select Sub-Category Value!", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (string.IsNullOrEmpty(txtRequestedFor.Text.ToString()))
                {
                    MessageBox.Show("Enter alternate Email-ID for Requested For!", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (string.IsNullOrEmpty(txtAssignedTo.Text.ToString()))
                {
                    MessageBox.Show("Enter alternate Email-ID for AssignedTo!", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                ConfigureModel objp = new ConfigureModel();
                objp.SPSite = txtSiteUrl.Text.Trim();
                objp.Account = txtAccount.Text.Trim();
                objp.Password = txtPassword.Text.Trim();
                objp.Category = cmbCategory.Text.Trim();
                objp.SubCategory = cmbSubCategory.Text.Trim();
                objp.SubCategoryId = this.SubCategoryId;
                objp.CategoryId = this.CategoryId;
                objp.Email = txtRequestedFor.Text.Trim();
                objp.AssignedToEmail = txtAssignedTo.Text.Trim();
                objp.ExchangeUserName = txtExchangeUser.Text.Trim();
                objp.ExchangePwd = txtExchangePwd.Text.Trim();
                if (chkauthentication.Checked)
                {
                    objp.IsWindowsAuth = "True";
                }
                else
                {
                    objp.IsWindowsAuth = "False";
                }

                if (!rdobtnonPremise.Checked)
                {
                    objp.IsSPOnline = "True";
                }
                else
                {
                    objp.IsSPOnline = "False";
                }
                string settingsFile = Environment.GetEnvironmentVariable("APPDATA") + @"\Chronodat\Help Desk Email Sync\HelpDeskSyncEmaildata.bin";
                using (Stream stream = System.IO.File.Open(settingsFile, FileMode.Create))
                {
                    BinaryFormatter bformatter = new BinaryFormatter();
                    bformatter.Serialize(stream, objp);
                }
                Cursor.Current = Cursors.Default;
                // Reached only after the file was written; a failed write goes to the catch
                // instead.
                MessageBox.Show("Settings updated successfully!", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                objlog.WriteErrorLog(DateTime.Now.ToString() + ": Update SharePoint Settings Failed. Error: " + ex.Message + ".", LogPath);
                MessageBox.Show(ex.Message + " - Update failed. Please correct configuration info or contact Adminstrators for support.", "Help Desk Email Sync Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Keeps Windows authentication tied to on-premises. Checking the box selects on-premises.
        /// Unchecking it selects Online again if the URL contains "sharepoint.com"; otherwise it
        /// only clears the Online button.
        /// </summary>
        private void chkauthentication_CheckedChanged(object sender, EventArgs e)
        {
            if (chkauthentication.Checked)
            {
                rdobtnonPremise.Checked = true;
            }
            else
            {
                if (txtSiteUrl.Text.Contains("sharepoint.com"))
                {
                    rdobtnSPOnline.Checked = true;
                }
                else
                {
                    // Clearing a radio button in code does not check its sibling. If on-premises
                    // was not already checked, neither button ends up checked.
                    rdobtnSPOnline.Checked = false;
                }
            }
        }

        /// <summary>
        /// Runs whenever the Online button is checked or unchecked. Either way it clears Windows
        /// authentication if that is on, so Online and Windows authentication are not left selected
        /// together.
        /// </summary>
        private void rdobtnSPOnline_CheckedChanged(object sender, EventArgs e)
        {
            if (chkauthentication.Checked)
            {
                chkauthentication.Checked = false;
            }
        }

        private void txtSiteUrl_TextChanged(object sender, EventArgs e)
        {
            if (txtSiteUrl.Text.Contains("sharepoint.com"))
            {
                rdobtnSPOnline.Checked = true;
            }
        }
        /// <summary>
        /// DisplayMember and ValueMember are set before DataSource, so the selection events raised
        /// during binding already see SelectedValue as the ID string. LoadSPList connects with the
        /// values currently in the text boxes, and any SharePoint error propagates to the caller.
        /// </summary>
        private void LoadSPData()
        {
            cmbCategory.DisplayMember = "Title";
            cmbCategory.ValueMember = "ID";
            cmbCategory.DataSource = LoadSPList("Categories", null);
        }
        /// <summary>
        /// SelectedValue can be null while the list is being rebound or is empty. Returning early
        /// leaves the previous CategoryId and the sub-category list as they were.
        /// </summary>
        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbCategory.SelectedValue == null)
            {
                return;
            }
            // The value is the ID string from LoadSPList, for example "7". The same string is used
            // below to filter the sub-categories.
            this.CategoryId = cmbCategory.SelectedValue.ToString();
            this.CategoryValue = cmbCategory.SelectedValue.ToString() + ";#" + cmbCategory.Text.ToString();
            cmbSubCategory.DisplayMember = "Title";
            cmbSubCategory.ValueMember = "ID";
            // Rebinding raises cmbSubCategory_SelectedIndexChanged, so SubCategoryId follows the
            // first sub-category of the new category unless the user picks another.
            cmbSubCategory.DataSource = LoadSPList("SubCategories", this.CategoryId);
        }
        // Reads the ID and Title of the items of a Help Desk list; with a category, only the items whose Category points at it.
        private DataTable LoadSPList(string ListTitle, string ListCategoryId)
        {
            // Both columns are strings; the "ID" and "Title" names must match the DisplayMember
            // and ValueMember set by the callers.
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(string));
            dt.Columns.Add("Title", typeof(string));
            // Opens a new context on every call and disposes it when done, so each category change
            // makes its own round trip with the current field values.
            using (var clientContext = GetClientContext(txtSiteUrl.Text, txtAccount.Text, txtPassword.Text, chkauthentication.Checked, rdobtnSPOnline.Checked))
            {
                // Fetches every item in the list and filters afterwards, in this loop, rather than
                // in the query.
                ListItemCollection items = clientContext.Web.Lists.GetByTitle(ListTitle).GetItems(CamlQuery.CreateAllItemsQuery());
                clientContext.Load(items);
                clientContext.ExecuteQuery();
                foreach (ListItem item in items)
                {
                    // With no category ID every item is kept. Otherwise an item is kept only when
                    // its Category lookup ID, turned into a string, equals the given ID. An item
                    // whose Category is empty or not a lookup gives null, so it is dropped. For
                    // example, with ID "7", items pointing at 7 stay and items pointing at 3 are
                    // dropped. If nothing matches, the table is empty.
                    if (ListCategoryId == null || (item["Category"] as FieldLookupValue)?.LookupId.ToString() == ListCategoryId)
                    {
                        dt.Rows.Add(item.Id.ToString(), item["Title"]);
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// Builds the context only; nothing is sent until the caller calls ExecuteQuery. The caller
        /// owns the returned context and must dispose it. Windows authentication wins over
        /// IsSPOnline, the same order the Connect button uses.
        /// </summary>
        internal static ClientContext GetClientContext(string SPOSite, string SPOUser, string SPOPassword, bool IsWindowsAuth, bool IsSPOnline)
        {
            ClientContext clientContext = new ClientContext(SPOSite);
            if (IsWindowsAuth)
            {
                clientContext.Credentials = CredentialCache.DefaultCredentials;
            }
            else if (IsSPOnline)
            {
                var securePassword = new System.Security.SecureString();
                // The SecureString is filled character by character because the cloud credential
                // type only accepts that form.
                foreach (char cc in SPOPassword.ToCharArray())
                    securePassword.AppendChar(cc);

                clientContext.Credentials = new SharePointOnlineCredentials(SPOUser, securePassword);
            }
            else
            {
                clientContext.Credentials = new NetworkCredential(SPOUser, SPOPassword);
            }
            return clientContext;
        }
        /// <summary>
        /// Unlike LoadConfigure, it does not check that the file exists: a missing file or a
        /// rejected type throws to the caller. It reads through the same binder as LoadConfigure.
        /// </summary>
        internal ConfigureModel ReadConfigure()
        {
            string settingsFile = Environment.GetEnvironmentVariable("APPDATA") + @"\Chronodat\Help Desk Email Sync\HelpDeskSyncEmaildata.bin";
            using (Stream stream = System.IO.File.Open(settingsFile, FileMode.Open))
            {
                BinaryFormatter bformatter = new BinaryFormatter();
                bformatter.Binder = new ConfigureModelBinder();
                return (ConfigureModel)bformatter.Deserialize(stream);
            }
        }
        private void cmbSubCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbSubCategory.SelectedValue == null)
            {
                return;
            }
            // Stores the sub-category's item ID, which every later save writes as SubCategoryId.
            this.SubCategoryId = cmbSubCategory.SelectedValue.ToString();
            this.SubCategoryValue = cmbSubCategory.SelectedValue.ToString() + ";#" + cmbSubCategory.Text.ToString();
            
        }
        /// <summary>
        /// Hiding takes the window off the screen and out of the taskbar; it comes back only when
        /// something calls Show on it.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            //Catch a form being minimized
            if (WindowState == FormWindowState.Minimized)
            {
                this.Hide();
            }
        }
        private void btnClearLog_Click(object sender, EventArgs e)
        {
            // Clears only the on-screen log; the error log files on disk are left as they are.
            textBoxTx.Text = "";
        }
    }
}
