namespace CallaVan {
	/// <summary>
	/// An access point as the web API gives it; the list shows it by its display text.
	/// </summary>
	public class AccessPointOption {
		public string address;
		public string display;
		public string location;
		public string[] capable;
		public int location_image_index = -1;

		public override string ToString() {
			return display;
		}
	}
}
