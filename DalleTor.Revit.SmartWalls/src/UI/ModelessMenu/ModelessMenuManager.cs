/*
 * Keeps one modeless menu window per domain name open over Revit and relays work from that window
 * to Revit's idle event. ShowModelessMenu registers EnqueueTask as the domain's task executor,
 * creates the window and subscribes to Idling, view and document events, while the static Closed
 * map records per name whether a window is shut. While the window is open, each Idling call shows
 * it if it is hidden and runs at most one queued task. Once the window's Closed event marks the
 * name shut, the next Idling call drains the remaining tasks and unsubscribes every handler.
 * Switching to a view of another document, or closing a document, closes the window.
 */
using DalleTor.Common.Excecutors.AppDomainBasedStatic;
using DalleTor.Common.UI;
using DalleTor.CommonControls.Models.Commands;
using DalleTor.LoggingUtility;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using System;
using System.Collections.Generic;
using System.Windows;

namespace DalleTor.Revit.SmartWalls.UI.ModelessMenu
{
    public class ModelessMenuManager
    {
        #region Members
        /// <summary>
        /// Static, so it is shared by every manager instance. It is set by ShowModelessMenu and
        /// cleared in the Idling cleanup.
        /// </summary>
        public static ModelessMenuWindow Fmw; //publicly accessed by hot keys
        /// <summary>
        /// Keyed by domain name, where true means no window is open for that name. Being static,
        /// the state outlives a single manager instance.
        /// </summary>
        protected static Dictionary<string, bool> Closed = new Dictionary<string, bool>();

        /// <summary>
        /// Set only after the window and all subscriptions were created. Idling checks it before
        /// showing the window.
        /// </summary>
        protected bool CanShowForm = false;
        public string ModelessDomainName { get; set; }

        //bridge from modeless domain to client domain
        private static Queue<Action> _tasks = new Queue<Action>();
        public static Queue<Action> Tasks { get { return ModelessMenuManager._tasks; } set { ModelessMenuManager._tasks = value; } }
        /// <summary>
        /// Handed to TaskExecutor as the callback that enqueues work. It locks the same queue that
        /// ProceedTasks drains.
        /// </summary>
        public static void EnqueueTask(Action task)
        {
            lock (_tasks)
            {
                ModelessMenuManager._tasks.Enqueue(task);
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Only the first manager for a given guid records the name as closed. A later manager with
        /// the same guid keeps the existing state, so if a window is already open its
        /// ShowModelessMenu does nothing.
        /// </summary>
        public ModelessMenuManager(string windowGuid)
        {
            ModelessDomainName = windowGuid;

            if (!Closed.ContainsKey(windowGuid))
            {
                Closed.Add(ModelessDomainName, true);
            }
        }
        #endregion

        /// <summary>
        /// Does nothing when a window for this name is already open. Newlines in the caption become
        /// spaces, so "Smart" + NewLine + "Walls" shows as "Smart Walls". The window is not shown
        /// here; the first Idling call shows it.
        /// </summary>
        public void ShowModelessMenu(UIApplication uiApp, ActionCommandProvider commandProvider, string caption)
        {
            try
            {
                //only if closed
                if (Closed[ModelessDomainName])
                {
                    //events needed for executing -- bridge from modeless domain to client domain
                    TaskExecutor.SetModellesTaskExecutor(EnqueueTask, ModelessDomainName);

                    //creation
                    Fmw = new ModelessMenuWindow(uiApp, commandProvider) { Title = caption.Replace(Environment.NewLine, " "), ModelessDomainName = this.ModelessDomainName };
                    Fmw.Closed += Fmw_Closed;

                    uiApp.Idling += revitApp_Idling;
                    uiApp.ViewActivated += revitApp_ViewActivated;
                    uiApp.ViewActivating += revitApp_ViewActivating;
                    uiApp.Application.DocumentClosing += Application_DocumentClosing;
                    uiApp.Application.DocumentClosed += Application_DocumentClosed;

                    // Reached only if every step above succeeded; if anything threw, the name
                    // stays closed and the error is logged.
                    Closed[ModelessDomainName] = false;
                    CanShowForm = true;
                }
            }
            catch (Exception ex)
            {
                FileLogigng.WriteLine("Unexpected error:", ex, LoggingLevel.ShowDialogAndWriteToEventsLog);
            }
        }

        #region Event Handlers

        /// <summary>
        /// Only flips the flag; unsubscribing and draining are left to the next Idling call.
        /// </summary>
        private void Fmw_Closed(object sender, EventArgs e)
        {
            Closed[ModelessDomainName] = true;
        }

        /// <summary>
        /// The sender is cast to UIApplication to unsubscribe. While open, each call runs at most
        /// one queued task, so three queued tasks need three Idling events.
        /// </summary>
        protected void revitApp_Idling(object sender, IdlingEventArgs e)
        {
            if (Closed[ModelessDomainName]) //when closed -- -- cleanup!
            {
                #region Unsubscribe & release
                UIApplication uiApp = (UIApplication)sender;
                // Remaining tasks are drained before the window reference is dropped, so work
                // queued before closing still runs in Revit's idle context.
                ProceedTasks(runAll: true);
                Fmw = null;
                uiApp.Idling -= revitApp_Idling;
                uiApp.ViewActivated -= revitApp_ViewActivated;
                uiApp.ViewActivating -= revitApp_ViewActivating;
                uiApp.Application.DocumentClosing -= Application_DocumentClosing;
                uiApp.Application.DocumentClosed -= Application_DocumentClosed;
                #endregion
            }
            else if (Fmw != null) //my version of SA is still open!
            {
                if (CanShowForm)
                {
                    // Once the window is visible, later Idling calls skip showing it.
                    if (Fmw.Visibility == System.Windows.Visibility.Collapsed || Fmw.Visibility == System.Windows.Visibility.Hidden)
                    {
                        // The Revit window is made the owner before the window is shown.
                        RevitOwnerWindowHandler.SetOwner(Fmw);
                        Fmw.Show();
                    }
                }

                //----------------------------------------------------
                //to client code -- bridge from modeless domain to client domain
                ProceedTasks(runAll: false);
            }
        }

        /// <summary>
        /// Exceptions from a task are logged and shown; with runAll a throwing task stops the
        /// drain and the remaining tasks stay queued.
        /// </summary>
        private void ProceedTasks(bool runAll = false)
        {
            try
            {
                if (runAll)
                {
                    lock (_tasks)
                    {
                        // Tasks run while the lock is held, so an EnqueueTask call waits until the
                        // running task returns.
                        while (_tasks.Count > 0)
                        {
                            _tasks.Dequeue()();
                        }
                    }
                }
                else
                {
                    lock (_tasks)
                    {
                        if (_tasks.Count > 0)
                        {
                            _tasks.Dequeue()();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FileLogigng.WriteLine("Unexpected error:", ex, LoggingLevel.ShowDialogAndWriteToEventsLog);
            }
        }

        /// <summary>
        /// Documents are compared by the hash code of each view's Document. On a switch to another
        /// document, hidden elements are restored directly before the switch; closing is left to
        /// ViewActivated. When either view is null, nothing happens. Any error while reading the
        /// views closes the window.
        /// </summary>
        private void revitApp_ViewActivating(object sender, Autodesk.Revit.UI.Events.ViewActivatingEventArgs e)
        {
            try
            {
                var newView = e.NewActiveView;
                var oldView = e.CurrentActiveView;

                if (newView != null && oldView != null)
                {
                    int newDocHashCode = newView.Document.GetHashCode();
                    int oldDocHashCode = oldView.Document.GetHashCode();

                    if (newDocHashCode != oldDocHashCode)
                    {
                        try
                        {
                            if (Fmw != null)
                            {
                                Fmw.DocumentIsAboutToChange(callingFromRevitEvent: true);
                            }
                        }
                        catch
                        { }
                    }
                }
            }
            catch
            {
                try
                {
                    if (Fmw != null)
                    {
                        Fmw.Close();
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Closes the window once the active view belongs to a different document. Null views are
        /// skipped, and any error while reading the views also closes the window.
        /// </summary>
        private void revitApp_ViewActivated(object sender, Autodesk.Revit.UI.Events.ViewActivatedEventArgs e)
        {
            try
            {
                var previousView = e.PreviousActiveView;
                var currentView = e.CurrentActiveView;

                if (previousView != null && currentView != null)
                {
                    int previousDocHashCode = previousView.Document.GetHashCode();
                    int currentDocHashCode = currentView.Document.GetHashCode();

                    if (previousDocHashCode != currentDocHashCode)
                    {
                        try
                        {
                            if (Fmw != null)
                            {
                                Fmw.Close();
                            }
                        }
                        catch
                        { }
                    }
                }
            }
            catch
            {
                try
                {
                    if (Fmw != null)
                    {
                        Fmw.Close();
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Hidden elements are restored before the window closes, while the document is still open.
        /// Errors are ignored.
        /// </summary>
        private void Application_DocumentClosing(object sender, Autodesk.Revit.DB.Events.DocumentClosingEventArgs e)
        {
            try
            {
                if (Fmw != null)
                {
                    Fmw.DocumentIsAboutToChange(callingFromRevitEvent: true);
                    Fmw.Close();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Closes the window if it is still referenced after a document has closed.
        /// </summary>
        private void Application_DocumentClosed(object sender, DocumentClosedEventArgs e)
        {
            try
            {
                if (Fmw != null)
                {
                    Fmw.Close();
                }
            }
            catch
            { }
        }
        #endregion
    }
}
