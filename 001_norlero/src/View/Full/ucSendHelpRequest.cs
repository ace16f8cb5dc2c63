/*
 * Form for composing a help request: a support type, a date, a time, a time zone and a
 * description. The constructor subscribes to Link's static events, fills the time zones, and asks
 * Link for support types; the asynchronous reply fills cbTypes. Sending validates the type and
 * description and then calls Link.Request_SendHelpRequest. The result comes back through
 * OnSendHelpRequestReceived, which reports through the static OnShowMessage and raises
 * HelpRequestSent on success. The time zone shows as a link label that swaps with the combo while
 * the user picks a zone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NodaTime;
using NodaTime.TimeZones;

namespace norlero.View.Full
{
    public partial class ucSendHelpRequest : UserControl
    {
        /// <summary>
        /// Static, so one subscriber receives messages from every instance of this control.
        /// </summary>
        public static event Link.DelegateShowMessage OnShowMessage;
        /// <summary>
        /// Raised only after a successful reply, with a null sender.
        /// </summary>
        public event EventHandler HelpRequestSent;

        public ucSendHelpRequest()
        {
            this.InitializeComponent();
            Link.LayoutConfig(this);
            SubscribeSystemEvents();
            // Custom formats follow the current culture's short patterns, for example "M/d/yyyy"
            // and "h:mm tt" under en-US.
            cbDate.Format = DateTimePickerFormat.Custom;
            cbDate.CustomFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;

            cbTime.Format = DateTimePickerFormat.Custom;
            cbTime.CustomFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortTimePattern;

            this.ShowTimeZonesCombo(false);
            this.FillTimeZones();

            // Subscription at construction comes before this request, so the reply can reach
            // Link_OnSupportTypesReceived.
            Link.Request_GetSupportTypes();
        }

        /// <summary>
        /// Link's events are static, so an instance stays referenced until Dispose calls
        /// UnSubscribeSystemEvents.
        /// </summary>
        public void SubscribeSystemEvents()
        {
            Link.OnSupportTypesReceived += this.Link_OnSupportTypesReceived;
            Link.OnSendHelpRequestReceived += this.Link_OnSendHelpRequestReceived;
        }
        public void UnSubscribeSystemEvents()
        {
            Link.OnSupportTypesReceived -= this.Link_OnSupportTypesReceived;
            Link.OnSendHelpRequestReceived -= this.Link_OnSendHelpRequestReceived;
        }

        private void Link_OnSendHelpRequestReceived(bool success, int errorCode)
        {
            // Link may raise this event off the UI thread; Invoke re-enters the same method
            // synchronously on the control's thread.
            if (this.InvokeRequired)
            {
                Link.DelegateSendHelpRequestReceived d = new Link.DelegateSendHelpRequestReceived(this.Link_OnSendHelpRequestReceived);
                this.Invoke(d, new object[] { success, errorCode });
            }
            else
            {
                if (success)
                {
                    OnShowMessage?.Invoke(StringResources.sendHelpRequest_Success, ucDialog.DialogType.Information, null, null);
                    HelpRequestSent?.Invoke(null, new EventArgs());
                }
                else
                {
                    OnShowMessage?.Invoke(GetErrorMessage(errorCode), ucDialog.DialogType.Information, null, null);
                }
            }
        }

        /// <summary>
        /// Maps the reply code to text: -3 invalid time, -2 invalid date, -1 invalid token, 0
        /// service failure, 1 success; any other value, such as 7, gives the unknown message.
        /// </summary>
        private string GetErrorMessage(int errorCode)
        {
            string rtn = StringResources.sendHelpMessage_Unknown;
            switch (errorCode)
            {
                case -3:
                    rtn = StringResources.sendHelpMessage_InvalidTime;
                    break;
                case -2:
                    rtn = StringResources.sendHelpMessage_InvalidDate;
                    break;
                case -1:
                    rtn = StringResources.sendHelpMessage_InvalidToken;
                    break;
                case 0:
                    rtn = StringResources.sendHelpMessage_FailFromWS;
                    break;
                case 1:
                    rtn = StringResources.sendHelpRequest_Success;
                    break;
                default:
                    rtn = StringResources.sendHelpMessage_Unknown;
                    break;
            }
            return rtn;
        }

        private void Link_OnSupportTypesReceived(Dictionary<string, string> supportTypes)
        {
            if (this.InvokeRequired)
            {
                Link.DelegateSupportTypesReceived d = new Link.DelegateSupportTypesReceived(this.Link_OnSupportTypesReceived);
                this.Invoke(d, new object[] { supportTypes });
            }
            else
            {
                FillSupportTypes(supportTypes);
            }
        }

        private void FillSupportTypes(Dictionary<string, string> supportTypes)
        {
            // Items are KeyValuePair entries shown by Value, so cbTypes.Text read at send time is
            // the dictionary value, not its key.
            cbTypes.Items.Clear();
            cbTypes.Sorted = true;

            foreach (var item in supportTypes)
            {
                cbTypes.ValueMember = "Key";
                cbTypes.DisplayMember = "Value";
                cbTypes.Items.Add(item);
            }
            // An empty dictionary leaves nothing selected, and sending then reports a missing
            // type.
            if (cbTypes.Items.Count > 0)
            {
                cbTypes.SelectedIndex = 0;
            }
        }

        private void FillTimeZones()
        {

            cbTimeZones.Items.Clear();
            cbTimeZones.Sorted = true;

            var bindingSource = new BindingSource();
            // Binding over the dictionary exposes KeyValuePair items, which is why the members are
            // named Key and Value.
            bindingSource.DataSource = this.GetTimeZones();

            cbTimeZones.DataSource = bindingSource;
            cbTimeZones.ValueMember = "Key";
            cbTimeZones.DisplayMember = "Value";

            var defaultTimeZone = DateTimeZoneProviders.Tzdb.GetSystemDefault();
            // Preselects the machine's tzdb zone by id; the label is then synced from that
            // selection.
            cbTimeZones.SelectedValue = defaultTimeZone.Id;
            UpdateTimeZoneLabel();
        }

        /// <summary>
        /// Returns a map from tzdb zone id to display text, optionally filtered by a
        /// case-insensitive country code, and ordered by current standard offset and then by id. A
        /// typical entry is "(-05:00) America/New_York"; the offset is the standard one, so
        /// daylight saving time is not reflected.
        /// </summary>
        public IDictionary<string, string> GetTimeZones(string countryCode = "")
        {
            Instant now = SystemClock.Instance.GetCurrentInstant();
            IDateTimeZoneProvider tzdb = DateTimeZoneProviders.Tzdb;
            return TzdbDateTimeZoneSource.Default.ZoneLocations
                .Where(location => String.IsNullOrEmpty(countryCode) || location.CountryCode.Equals(countryCode, StringComparison.OrdinalIgnoreCase))
                .Select(location => new { location, zoneId = location.ZoneId })
                .Select(e => new { e.location, zoneId = e.zoneId, tz = tzdb[e.zoneId] })
                .Select(e => new { e.location, e.zoneId, e.tz, offset = e.tz.GetZoneInterval(now).StandardOffset })
                .OrderBy(e => e.offset)
                .ThenBy(e => e.zoneId)
                .Select(e => new { Id = e.zoneId, DisplayValue = $"({e.offset:+HH:mm}) {e.zoneId}" })
                .ToDictionary(x => x.Id, x => x.DisplayValue);
        }

        private void btnSendHelpRequest_Click(object sender, EventArgs e)
        {
            string tzId = cbTimeZones.SelectedValue.ToString();
            // Only year, month and day come from cbDate, and only hour and minute from cbTime;
            // they are sent as wall-clock values together with the zone id, with no conversion.
            var date = cbDate.Value;
            var time = cbTime.Value;
            string type = cbTypes.Text.Trim();
            // The type is checked before the description; text that is empty or only whitespace
            // counts as missing.
            if (!String.IsNullOrWhiteSpace(type))
            {
                if (!String.IsNullOrWhiteSpace(tbDescription.Text.Trim()))
                {
                    Link.Request_SendHelpRequest(type, date.Year, date.Month, date.Day, time.Hour, time.Minute, tzId, tbDescription.Text.Trim());
                }
                else
                {
                    OnShowMessage?.Invoke(StringResources.sendHelpRequest_MissingDescription, ucDialog.DialogType.Information, null, null);
                    tbDescription.Focus();
                }
            }
            else
            {
                OnShowMessage?.Invoke(StringResources.sendHelpRequest_MissingType, ucDialog.DialogType.Information, null, null);
            }
        }

        /// <summary>
        /// The combo takes the link label's place: it copies the label's location, dock and anchor,
        /// and DroppedDown opens its list at once.
        /// </summary>
        private void ShowTimeZonesCombo(bool show)
        {
            if (show == true)
            {
                cbTimeZones.Location = linkTimeZone.Location;
                cbTimeZones.Dock = linkTimeZone.Dock;
                cbTimeZones.Anchor = linkTimeZone.Anchor;
            }
            cbTimeZones.Visible = show;
            cbTimeZones.DroppedDown = show;

            linkTimeZone.Visible = !show;
        }

        /// <summary>
        /// Committing a choice updates the label text and swaps the label back in.
        /// </summary>
        private void cbTimeZones_SelectionChangeCommitted(object sender, EventArgs e)
        {
            UpdateTimeZoneLabel();
            ShowTimeZonesCombo(false);
        }

        private void UpdateTimeZoneLabel()
        {
            try
            {
                // This function is called on Window's open (before it happens), but cbTimeZones.SelectedItem = null at this point.
                // The resulting exception is silently ignored.

                var item = (KeyValuePair<string, string>)cbTimeZones.SelectedItem;
                // The cast relies on the bound items being KeyValuePair<string, string> from
                // GetTimeZones.
                linkTimeZone.Text = item.Value;
                linkTimeZone.Invalidate();
            }
            catch (Exception) { }
        }

        private void linkTimeZone_Click(object sender, EventArgs e)
        {
            ShowTimeZonesCombo(true);
        }

        /// <summary>
        /// Leaving the combo without committing restores the label with the current selection.
        /// </summary>
        private void cbTimeZones_Leave(object sender, EventArgs e)
        {
            UpdateTimeZoneLabel();
            ShowTimeZonesCombo(false);
        }
    }
}
