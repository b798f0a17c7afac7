namespace CallaVan {
	/// <summary>
	/// One answer of the web API: a JSON object whose names are these fields.
	/// </summary>
	public class APIResponse {
		public bool ok;
		public string wrong_field;
		public string wrong_text;
		public string key;
		public AccessPointOption[] access_points;

		public bool is_free;
		public string time_left;
		public string last_payment;
		public string last_payment_method;

		public string ip;
		public string ip_country;
		public string ip_flag;
		public string new_ip;
		public string new_ip_country;
		public string new_ip_flag;

		public string ads_title;
		public string ads_message;
		public string ads_url;
		public int ads_display;
		public int ads_delay;
	}
}
