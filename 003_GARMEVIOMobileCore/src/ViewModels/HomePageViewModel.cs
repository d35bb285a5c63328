/*
 * Supplies the title and web page for the home screen: Init logs the open action, sets the title
 * and copies the configured home page URL into URL, whose setter raises a change notice only when
 * the text differs by ordinal comparison.
 */
using System;
using System.Runtime.CompilerServices;
using GARMEVIO.Mobile.Core.Enums;

namespace GARMEVIO.Mobile.Core.ViewModels
{
	public class HomePageViewModel : BaseViewModel
	{
		#region Private variables

		private string _url;

		/// <summary>
		/// Web page to show
		/// </summary>
		public string URL
		{
			get { return this._url; }
			set
			{
				if (!string.Equals(this._url, value, StringComparison.Ordinal))
				{
					this._url = value;
					OnPropertyChanged(nameof(URL));
				}
			}
		}

		#endregion Private variables

		#region Constructors

		public HomePageViewModel()
		{
			InitBase();
		}

		#endregion Constructors

		#region Methods

		internal override void Init()
		{
			LogAction();
			Title = "Home";

			URL = AppInfo.Material.HomePageUrl;
		}

		internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
		{
			Log(nameof(HomePageViewModel), type, message);
		}
		#endregion Methods
	}
}
