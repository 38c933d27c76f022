/*
 * Builds the add-in's Electrical menu twice from one routine: once on the worksheet menu bar at
 * startup, and once on the right-click Cell bar. Each copy has its own button list and its own
 * popup fields. OnStartupComplete creates the menu-bar copy, subscribes to workbook activation and
 * then calls EnableBraroTroMenu, while CreateBraroTroShortcutMenu makes the Cell-bar copy.
 * CreateBraroTroMenu lays out the popups and buttons in a fixed order, CreatePopup adds each
 * submenu, and AddButton picks the plain or shortcut button factory and stores what it returns in
 * the caller's list.
 */
using System;
using System.Collections;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;

namespace brarotro
{
	/// <summary>
	/// The Electrical menu, on Excel's menu bar and on its right-click "Cell" menu.
	/// </summary>
	public partial class Connect
	{
		public void OnStartupComplete(ref System.Array custom)
		{
			// The list must exist before the menu is built, because every AddButton call appends
			// to it; EnableBraroTroMenu is called only once the list is full.
			menuButtons = new ArrayList();
			elecMenu = CreateBraroTroMenu(excelApp.CommandBars["Worksheet Menu Bar"], false, menuButtons,
				out quickInsertLabelMenu, out ltgMenu, out roomMenu, out oneLineDeviceMenu);
			excelApp.WorkbookActivate += new Excel.AppEvents_WorkbookActivateEventHandler(doWorkbookActivate);
			EnableBraroTroMenu();
		}

		private void CreateBraroTroShortcutMenu()
		{
			// Called on every workbook activation; the menu is built once.
			if (elecMenuShortcut != null)
				return;
			// These fields are kept apart from the menu-bar copy, so the two menus hold their own
			// popups and buttons.
			menuButtonsShortcut = new ArrayList();
			elecMenuShortcut = CreateBraroTroMenu(excelApp.CommandBars["Cell"], true, menuButtonsShortcut,
				out quickInsertLabelMenuShortcut, out ltgMenuShortcut, out roomMenuShortcut, out oneLineDeviceMenuShortcut);
		}

		/// <summary>
		/// Builds the Electrical popup on the bar. EnableBraroTroMenu keeps the first two and the
		/// last three items enabled when no database is chosen.
		/// </summary>
		private Office.CommandBarPopup CreateBraroTroMenu(Office.CommandBar bar, bool shortcut, ArrayList buttons,
			out Office.CommandBarPopup quickInsertLabel, out Office.CommandBarPopup ltg,
			out Office.CommandBarPopup room, out Office.CommandBarPopup oneLineDevice)
		{
			// No position is passed to CreatePopup, so the popup is appended after the bar's
			// existing controls.
			Office.CommandBarPopup menu = CreatePopup(bar.Controls, "&Electrical");
			// On the Cell bar a group line separates Electrical from the entries already there; on
			// the menu bar it gets none.
			menu.BeginGroup = shortcut;
			// Each AddButton call appends one button to buttons in call order, so the list ends
			// with 30 buttons and no popups. Moving or adding a call shifts the positions that the
			// enabling rule above counts from.
			AddButton(buttons, shortcut, "&Select Database...", DoSetDB, menu, false);

			quickInsertLabel = CreatePopup(menu.Controls, "&Quick Insert Label");
			AddButton(buttons, shortcut, "Light &Fixture Callout", DoInsertLFCallout, quickInsertLabel, false);
			AddButton(buttons, shortcut, "Room &Number", DoInsertRoomNumber, quickInsertLabel, false);
			AddButton(buttons, shortcut, "Room &Type", DoInsertRoomType, quickInsertLabel, false);
			AddButton(buttons, shortcut, "&Lighting Group", DoInsertLightingGroup, quickInsertLabel, false);

			ltg = CreatePopup(menu.Controls, "&Lighting");
			// Starts a new group, so a separator falls between the Quick Insert Label popup and
			// Lighting.
			ltg.BeginGroup = true;
			AddButton(buttons, shortcut, "Light Fixture &Quantity", DoLFCount, ltg, false);
			AddButton(buttons, shortcut, "Light Fixture &Attributes", DoLtgAtts, ltg, false);
			AddButton(buttons, shortcut, "Lighting &Group Attributes", DoLtgGroupAtts, ltg, false);

			room = CreatePopup(menu.Controls, "&Rooms");
			AddButton(buttons, shortcut, "Room &Attributes", DoRoomAtts, room, false);
			AddButton(buttons, shortcut, "Room &Type Attributes", DoRoomTypeAtts, room, false);
			AddButton(buttons, shortcut, "Room Lighting &Watts", DoRoomWattsAtts, room, false);

			// The true beginGroup flags put group lines before Receptacle Quantity, Panel Breaker
			// Quantity and Calculate.
			AddButton(buttons, shortcut, "Re&ceptacle Quantity", DoRecCount, menu, true);
			AddButton(buttons, shortcut, "S&witch Quantity", DoSwitchCount, menu, false);
			AddButton(buttons, shortcut, "&Junction Box Quantity", DoJboxCount, menu, false);
			AddButton(buttons, shortcut, "E&quipment Quantity", DoEquCount, menu, false);
			AddButton(buttons, shortcut, "Panel &Breaker Quantity", DoBreakerCount, menu, true);
			AddButton(buttons, shortcut, "&MCC Starter Quantity", DoMCCStarterCount, menu, false);
			AddButton(buttons, shortcut, "&Panel Load", DoPanelLoad, menu, false);

			oneLineDevice = CreatePopup(menu.Controls, "&One Line Devices");
			AddButton(buttons, shortcut, "&Panel", DoPanelCount, oneLineDevice, false);
			AddButton(buttons, shortcut, "&Switchboard", DoSwitchboardCount, oneLineDevice, false);
			AddButton(buttons, shortcut, "&Transformer", DoTransformerCount, oneLineDevice, false);
			AddButton(buttons, shortcut, "&Wireway", DoWirewayCount, oneLineDevice, false);
			AddButton(buttons, shortcut, "&Bus Gutter / Bus Duct", DoBusGutterCount, oneLineDevice, false);
			AddButton(buttons, shortcut, "&Enclosed Breaker / Disconnect", DoOneLineBreakerCount, oneLineDevice, false);
			AddButton(buttons, shortcut, "T&ransfer Switch", DoTransferSwitchCount, oneLineDevice, false);
			AddButton(buttons, shortcut, "&Motor Control Center", DoMCCCount, oneLineDevice, false);
			AddButton(buttons, shortcut, "&Generator", DoGeneratorCount, oneLineDevice, false);
			AddButton(buttons, shortcut, "M&ain Breaker", DoMainBreakerCount, oneLineDevice, false);

			AddButton(buttons, shortcut, "C&alculate", DoCalculate, menu, true);
			AddButton(buttons, shortcut, "&Hide and Print", DoHideAndPrint, menu, false);
			return menu;
		}

		private Office.CommandBarPopup CreatePopup(Office.CommandBarControls controls, string caption)
		{
			// The final true makes the control temporary, so Office deletes it when the
			// application closes instead of keeping it on the bar.
			Office.CommandBarPopup popup = (Office.CommandBarPopup) controls.Add(Office.MsoControlType.msoControlPopup,
				missing, missing, missing, true);
			popup.Caption = caption;
			return popup;
		}

		private void AddButton(ArrayList buttons, bool shortcut, string caption,
			Office._CommandBarButtonEvents_ClickEventHandler func, Office.CommandBarPopup menu, bool beginGroup)
		{
			// The shortcut flag chooses the factory used for Cell-menu buttons; either way the new
			// button is added to the caller's list.
			if (shortcut)
				buttons.Add(CreateCommandBarButtonShortcut(caption, func, menu, beginGroup));
			else
				buttons.Add(CreateCommandBarButton(caption, func, menu, beginGroup));
		}
	}
}
