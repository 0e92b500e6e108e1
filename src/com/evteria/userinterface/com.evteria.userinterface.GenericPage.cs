using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace com.evteria.userinterface {
	/// <summary>
	/// Base page that splits Load into a before step, a first-load or postback step, and an after
	/// step. Subclasses override the virtual Page_ handlers instead of wiring events.
	/// </summary>
	public class GenericPage : System.Web.UI.Page {
		#region Events
		/// <summary>
		/// This event is fired when the page is first loaded (viewstate is empty)
		/// </summary>
		private event EventHandler FirstLoad;

		/// <summary>
		/// This event is fired when the page is posted back (viewstate is there)
		/// </summary>
		private event EventHandler PostBack;

		/// <summary>
		/// This event is fired before the page is processed.
		/// </summary>
		private event EventHandler BeforeLoad;

		/// <summary>
		/// This event is fired after the page is processed.
		/// </summary>
		private event EventHandler AfterLoad;

		/// <summary>
		/// An event with no subscribers is null, and raising it unchecked would throw.
		/// </summary>
		private void OnFirstLoad(EventArgs e) {
			if (FirstLoad != null) FirstLoad(this, e);
		}

		private void OnPostBack(EventArgs e) {
			if (PostBack != null) PostBack(this, e);
		}

		private void OnBeforeLoad(EventArgs e) {
			if (BeforeLoad != null) BeforeLoad(this, e);
		}

		private void OnAfterLoad(EventArgs e){
			if (AfterLoad != null) AfterLoad(this, e);
		}
		#endregion

		#region Event Handlers
		protected virtual void Page_BeforeLoad(object sender, EventArgs e) {
			// code to be executed before the page is loaded.
		}

		protected virtual void Page_AfterLoad(object sender, EventArgs e) {
			// code to be executed after the page is loaded.
		}

		protected virtual void Page_FirstLoad(object sender, EventArgs e) {
			// insert the code to be executed when the page is first loaded.
		}

		protected virtual void Page_PostBack(object sender, EventArgs e) {
			// insert the code to be executed when the page is posted back.
		}
		#endregion

		/// <summary>
		/// The order is fixed: BeforeLoad, then exactly one of PostBack or FirstLoad, then
		/// AfterLoad.
		/// </summary>
		private void Page_Load(object sender, EventArgs e) {
			OnBeforeLoad(e);

			if (IsPostBack) {
				OnPostBack(e);
			} else {
				OnFirstLoad(e);
			}

			OnAfterLoad(e);
		}

		#region Initialization
		/// <summary>
		/// Wiring happens once here, and overrides are reached through the virtual methods. A
		/// subclass that also subscribes its handler would run it twice.
		/// </summary>
		override protected void OnInit(EventArgs e) {
			base.OnInit(e);

			this.Load += new EventHandler(this.Page_Load);
			BeforeLoad += new EventHandler(this.Page_BeforeLoad);
			AfterLoad += new EventHandler(this.Page_AfterLoad);
			FirstLoad += new EventHandler(this.Page_FirstLoad);
			PostBack += new EventHandler(this.Page_PostBack);
		}
		#endregion
	}
}
