// Stand-in for AjaxControlToolkit's ModalPopupExtender, ConfirmButtonExtender and CalendarExtender:
// only the members the pages set and call. Each one writes a startup script that does its work in
// the browser with plain script (and registers a $find-able object when the Microsoft Ajax client is loaded).
using System;
using System.Web;
using System.Web.UI;

namespace AjaxControlToolkit
{
	public abstract class ExtenderControlBase : Control
	{
		private bool enabled = true;

		public string TargetControlID { get; set; }
		public bool Enabled { get { return enabled; } set { enabled = value; } }

		// The client id of a control named by its server ID, searched from this naming container outwards.
		protected string ResolveClientID(string id)
		{
			if (String.IsNullOrEmpty(id))
				return "";
			for (Control c = NamingContainer; c != null; c = c.NamingContainer)
			{
				Control found = c.FindControl(id);
				if (found != null)
					return found.ClientID;
				if (c == Page)
					break;
			}
			return id;
		}

		protected static string Js(string s)
		{
			return HttpUtility.JavaScriptStringEncode(s ?? "", true);
		}

		protected abstract string StartupScript();

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (!Enabled || !Visible)
				return;
			ScriptManager.RegisterClientScriptBlock(this, typeof(ExtenderControlBase), "actk", Library, true);
			ScriptManager.RegisterStartupScript(this, GetType(), ClientID, StartupScript(), true);
		}

		// Shared client helpers: find an element, and make an object reachable through $find(id).
		private const string Library =
			"window.actk = window.actk || {" +
			" el: function (id) { return document.getElementById(id); }," +
			" register: function (id, o) { o.get_id = function () { return id; }; o.dispose = function () { };" +
			"  if (window.Sys && Sys.Application) { var old = Sys.Application.findComponent(id); if (old) Sys.Application.removeComponent(old); Sys.Application.addComponent(o); } }" +
			"};";
	}

	public class ModalPopupExtender : ExtenderControlBase
	{
		private bool shown;

		public string PopupControlID { get; set; }

		public void Show() { shown = true; }
		public void Hide() { shown = false; }

		protected override string StartupScript()
		{
			// the background is found by its id, so a partial postback that runs this script again
			// reuses or removes the one an earlier run made
			return "(function () { var p = actk.el(" + Js(ResolveClientID(PopupControlID)) + "), t = actk.el(" + Js(ResolveClientID(TargetControlID)) + "), b = " + Js(ClientID + "_bg") + ";" +
				" if (!p) return;" +
				" var o = { show: function () { var bg = actk.el(b); if (!bg) { bg = document.createElement('div'); bg.id = b; bg.style.cssText = 'position:fixed;left:0;top:0;width:100%;height:100%;background:#000;opacity:0.3;z-index:9000'; document.body.appendChild(bg); }" +
				"   p.style.position = 'fixed'; p.style.left = '50%'; p.style.top = '40%'; p.style.transform = 'translate(-50%,-50%)'; p.style.zIndex = 9001; p.style.display = 'block'; }," +
				"  hide: function () { p.style.display = 'none'; var bg = actk.el(b); if (bg) bg.parentNode.removeChild(bg); } };" +
				" if (t) t.addEventListener('click', function () { o.show(); });" +
				" actk.register(" + Js(ClientID) + ", o);" +
				(shown ? " o.show();" : " o.hide();") + " })();";
		}
	}

	public class ConfirmButtonExtender : ExtenderControlBase
	{
		public string ConfirmText { get; set; }
		public bool ConfirmOnFormSubmit { get; set; }

		protected override string StartupScript()
		{
			return "(function () { var t = actk.el(" + Js(ResolveClientID(TargetControlID)) + "); if (!t || t.actkConfirm) return; t.actkConfirm = true;" +
				" t.addEventListener('click', function (e) { if (!window.confirm(" + Js(ConfirmText) + ")) { e.preventDefault(); e.stopImmediatePropagation(); } }, true); })();";
		}
	}

	public class CalendarExtender : ExtenderControlBase
	{
		private string format = "d";

		public string Format { get { return format; } set { format = value; } }
		public string PopupButtonID { get; set; }

		// A native date input opened from the popup button (or the text box); the chosen date is
		// written to the text box in Format (yyyy, MM, dd; "d" gives MM/dd/yyyy).
		protected override string StartupScript()
		{
			return "(function () { var t = actk.el(" + Js(ResolveClientID(TargetControlID)) + "), b = actk.el(" + Js(ResolveClientID(PopupButtonID)) + ") || t, f = " + Js(Format == "d" ? "MM/dd/yyyy" : Format) + ";" +
				" if (!t) return; var d = document.createElement('input'); d.type = 'date'; d.style.cssText = 'position:absolute;opacity:0;width:1px;height:1px'; t.parentNode.insertBefore(d, t.nextSibling);" +
				" d.addEventListener('change', function () { var v = d.value.split('-'); if (v.length == 3) t.value = f.replace('yyyy', v[0]).replace('MM', v[1]).replace('dd', v[2]); });" +
				" b.addEventListener('click', function (e) { e.preventDefault(); if (d.showPicker) d.showPicker(); else d.focus(); }); })();";
		}
	}
}
