/*
 * Keeps an in-memory list of call history items in step with the engine's messages and raises
 * events so views can follow the changes. A login followed by ContactsReady sends a single call
 * log request per session. A bulk response is mapped on a BackgroundWorker, which rebuilds the
 * list under historyItemsLock and then queues HistoryReady on the UI dispatcher. Single-entry and
 * deletion messages update the same list directly and raise HistoryAdded or HistoryEntriesDeleted.
 * Logout clears the list and allows a new request, and every public event uses a lock-free add and
 * remove accessor. HistoryItem is the plain data object built for each entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using DalteRix.Client.Library;
using Flare.AggregatedContactsService.CustomEventArgs;
using Flare.AggregatedContactsService.Interfaces;
using Flare.CallHistory.CustomEventArgs;
using Flare.CallHistory.Interfaces;
using Flare.CallHistoryService.Interfaces;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.CustomEventArgs;
using Flare.LoginService.CustomEventArgs;
using Flare.LoginService.Interfaces;
using DalteRix.Modules.Common.Events;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.ServiceLocation;
using SparkManager;
using Galdevia.UCA.Logger;

namespace Flare.CallHistoryService
{
  public class CallHistoryService : ICallHistoryService
  {
    #region Data Members
    /// <summary>
    /// Substring that marks a remote address as a conference; for example "x token=1" contains it,
    /// so the item gets IsConference set and is skipped by the bulk load.
    /// </summary>
    private const string ConferenceIndicator = "token=";
    private readonly ILoginService loginService;
    private readonly ILogger logger;
    private IAggregatedContactsService contactService;
    private IConfigurationService configService;
    private IEngine engine;
    /// <summary>
    /// Application seen by the first background run; later runs compare Application.Current against
    /// it.
    /// </summary>
    private Application initialApp;
    private IEventAggregator eventAggregator;
    private DateChangedEvent dateChangedEvent;
    private readonly object historyItemsLock = new object(); // Added for synchronization purpose
    private readonly List<IHistoryItem> historyItems = new List<IHistoryItem>();
    /// <summary>
    /// Set by the first ContactsReady while logged in and reset by ClearHistory, so only one
    /// automatic request is sent per login; the add and delete contact handlers also require it
    /// before they re-request. It is guarded by historyItemsLock where it is set or reset.
    /// </summary>
    private bool historyRequestSent = false;
    #endregion

    #region Constructor
    /// <summary>
    /// Only loginService, logger and contactService are null-checked, but AttachEventHandlers calls
    /// GetEvent on eventAggregator and subscribes to engine, so both must be non-null as well.
    /// IEngine has to be registered with the ServiceLocator before this runs.
    /// </summary>
    public CallHistoryService(ILoginService loginService, ILogger logger, IAggregatedContactsService contactService, IConfigurationService configService, IEventAggregator eventAggregator)
    {
      if (loginService == null || logger == null || contactService == null)
      {
        throw new ArgumentNullException("Service missing");
      }
      this.logger = logger;
      this.loginService = loginService;
      this.contactService = contactService;
      this.configService = configService;
      engine = ServiceLocator.Current.GetInstance(typeof(IEngine)) as IEngine;
      this.eventAggregator = eventAggregator;

      AttachEventHandlers();
      Log("service created");
    }

    /// <summary>
    /// The worker is created before the engine subscription, because MessageReceived calls
    /// bwProcessHistory and a response could arrive as soon as the handler is attached.
    /// RemoveEventHandlers undoes each of these subscriptions.
    /// </summary>
    protected void AttachEventHandlers()
    {
      loginService.LoginStatusChanged += HandleLoginStatusChanged;
      contactService.ContactsReady += HandleContactsReady;
      contactService.ContactsAdded += ContactsAddedHandler;
      contactService.ContactsDeleted += ContactsDeletedHandler;
      dateChangedEvent = eventAggregator.GetEvent<DateChangedEvent>();
      dateChangedEvent.Subscribe(DateChangedEventHandler);
      bwProcessHistory = new BackgroundWorker();
      bwProcessHistory.DoWork += new DoWorkEventHandler(bwProcessHistory_DoWork);
      engine.MessageReceived += new EventHandler<ReceivedEventArgs>(MessageReceived);
    }
    #endregion

    #region Public Methods
    public virtual List<IHistoryItem> CallHistoryItems
    {
      get
      {
        lock (historyItemsLock)
        {
          // GetRange over the whole list returns a new list, so callers can enumerate or change it
          // without holding the lock; the items themselves are shared with the service.
          return historyItems.GetRange(0, historyItems.Count);
        }
      }
    }

    public virtual void RequestCallLogs()
    {
      RequestCallHistory();
    }
    #endregion

    #region Event Handlers
    /// <summary>
    /// Raised by the engine, possibly off the UI thread. A bulk response is handed to the worker, a
    /// single entry is mapped and added at once, and a deletion removes entries by SparkId.
    /// </summary>
    private void MessageReceived(object sender, ReceivedEventArgs args)
    {
      BaseMessage message = args.msg;

      if (message is GetCallHistoryEntriesResponse)
      {
        GetCallHistoryEntriesResponse response = (GetCallHistoryEntriesResponse)message;
        // When the status is SUCCESS but the list is null, execution falls through to
        // SendHistoryReady, just as an error status does, so listeners are always told that the
        // request finished.
        if ((ReturnCode)response.statusCode == ReturnCode.SUCCESS)
        {
          // If statusCode is Success then got the results
          if (response.callHistoryList.callHistoryData != null)
          {
            // While the worker is running it holds this lock, so the assignment waits until the
            // worker has finished reading the previous array.
            lock (historyItemsLock)
            {
              pendingCallHistoryData = response.callHistoryList.callHistoryData;
            }

            try
            {
              // BackgroundWorker throws InvalidOperationException from RunWorkerAsync while it is
              // still busy, so that response is logged and dropped rather than queued.
              bwProcessHistory.RunWorkerAsync();
            }
            catch (InvalidOperationException iex)
            {
              logger.Write(TraceEventType.Error, iex, "Another GetCallHistoryEntriesResponse is already being processed - ignoring this response which almost certainly contains duplicate information");
            }
            // HistoryReady is raised later on the UI thread once the worker is done, so it
            // must not also be raised here.
            return;
          }
        }
        else
        {
          logger.Write(TraceEventType.Error, "Received error in GetCallHistoryEntriesResponse:" + response.statusCode);
        }

        // Raised synchronously on the engine's thread, unlike the dispatcher path used after a
        // bulk load.
        SendHistoryReady();

      }
      else if (message is CallHistoryEntryEvent)
      {
        Log("Received CallHistoryEntryEvent");
        CallHistoryEntryEvent callHistoryEvent = (CallHistoryEntryEvent)message;
        // This item is added and announced through HistoryAdded; the conference filter in
        // PostProcessHistory does not apply on this path.
        IHistoryItem historyItem = PopulateHistoryItemFrom(callHistoryEvent.callHistoryEntry);
        AddHistoryItem(historyItem, true);
      }
      else if (message is CallHistoryEntriesDeletedEvent)
      {
        Log("Received CallHistoryEntriesDeletedEvent");
        CallHistoryEntriesDeletedEvent historyDeletedEvent = (CallHistoryEntriesDeletedEvent)message;
        DeleteHistoryItem(historyDeletedEvent);
      }
    }

    /// <summary>
    /// Handles the event in which the contacts are ready and requests the call history once while logged in
    /// </summary>
    /// <param name="source">Event Source</param>
    /// <param name="e">Arguments</param>
    private void HandleContactsReady(object source, EventArgs e)
    {
      if (loginService.IsLoggedIn)
      {
        // The flag is tested and set in a single locked step, so two concurrent ContactsReady
        // events send only one request; the request itself is sent outside the lock.
        lock (historyItemsLock)
        {
          if (historyRequestSent)
          {
            return;
          }

          historyRequestSent = true;
        }

        RequestCallHistory();
      }
    }
    /// <summary>
    /// Handle when contacts have been added from the server contact service.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ContactsAddedHandler(object sender, EventArgs e)
    {
      // After the first request, any change to contacts fetches the full history again, so entries
      // are re-mapped against the updated contacts.
      if (loginService.IsLoggedIn && historyRequestSent)
      {
        RequestCallHistory();
      }
    }

    private void ContactsDeletedHandler(object sender, EventArgs e)
    {
      if (loginService.IsLoggedIn && historyRequestSent)
      {
        RequestCallHistory();
      }
    }

    private void HandleLoginStatusChanged(object source, LoginStatusEventArgs e)
    {
      switch (e.CurrentState)
      {
        case Flare.LoginService.Enums.LoginState.LoggedOut:
          // A LoggedOut state whose previous state is None does not clear anything; every other
          // transition into LoggedOut clears the list and resets historyRequestSent.
          if (e.PreviousState != Flare.LoginService.Enums.LoginState.None)
          {
            ClearHistory();
          }
          break;

        default:
          break;
      }
    }

    /// <summary>
    /// Goes through RequestCallLogs, so it sends a request whenever the user is logged in, whether
    /// or not historyRequestSent is set.
    /// </summary>
    private void DateChangedEventHandler(EventArgs e)
    {
      if (loginService.IsLoggedIn)
      {
        Log("Requesting Call Logs because the date has changed and we are logged in");
        RequestCallLogs();
      }
      return;
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Only sends the request. The results arrive later in MessageReceived as a
    /// GetCallHistoryEntriesResponse.
    /// </summary>
    private void RequestCallHistory()
    {
      Log("Sending RequestCallLogData to spark");
      engine.RequestCallLogData();
    }

    /// <summary>
    /// Turns a null type into string.Empty so CallType is never null; any other value passes
    /// through unchanged.
    /// </summary>
    private string MapType(string input)
    {
      if (input == null)
      {
        return string.Empty;
      }

      return input;
    }

    private IContact MapParticipant(RemoteUser sparkUser)
    {
      int? id = null;
      var address = sparkUser.farEndAddress;
        
      if (string.IsNullOrEmpty(address)) // when a remote call is routed to voicemail
      {
        address = sparkUser.farEndExtension;
      }

      // The id is always null here, so the contact service matches or creates the contact by name
      // and address alone.
      return contactService.GetOrGenerateContact(id, sparkUser.name, address);
    }

    private IHistoryItem PopulateHistoryItemFrom(CallHistoryData sparkItem)
    {
      // Epoch base for startTime, which is read as seconds since 1970-01-01.
      DateTime convertedTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);

      HistoryItem historyItem = new HistoryItem();
      // The DateTime kind is Unspecified, so ToLocalTime treats it as UTC; for example startTime
      // 86400 gives 1970-01-02 00:00 UTC shown in local time.
      historyItem.StartTime = convertedTime.AddSeconds(sparkItem.startTime).ToLocalTime();
      historyItem.Duration = (ulong)sparkItem.duration;
      historyItem.IsIncoming = sparkItem.incoming;
      historyItem.IsMissed = sparkItem.missed;
      historyItem.CallType = MapType(sparkItem.type);
      historyItem.IsConference = sparkItem.isConference;
      // Number of calls is never shown for these items, so NumberOfCalls keeps its default of 0.
      var callHistoryCapabilities = new CallHistoryCapabilities()
                                      {
                                        CanShowNumberOfCalls
                                          = false
                                      };
      historyItem.CallHistoryCapabilities = callHistoryCapabilities;
      List<IContact> participants = new List<IContact>();
      // remoteUsers must not be null. Each user becomes one participant, in the order received.
      foreach (var sparkUser in sparkItem.remoteUsers)
      {
        IContact contact = MapParticipant(sparkUser);

        Log(string.Format("participant mapped: {0} {1} : {2}", contact.ContactFirstName, contact.ContactLastName, contact.DefaultPhoneAddress));

        participants.Add(contact);
        if (sparkUser.farEndAddress != null)
        {
          // OR-assignment, so any one remote address holding the marker makes the item a
          // conference even if sparkItem.isConference is false.
          historyItem.IsConference |= sparkUser.farEndAddress.Contains(ConferenceIndicator);
          // FarEndAddress and DisplayName come from the first user with a non-null address; a
          // blank address stored this way is replaced by the next non-null one.
          if (string.IsNullOrWhiteSpace(historyItem.FarEndAddress))
          {
            historyItem.FarEndAddress = sparkUser.farEndAddress;
            historyItem.DisplayName = sparkUser.name;
          }
        }
      }

      historyItem.Participants = participants;
      // SparkId is the key that DeleteHistoryItem later matches against the ids in a deletion
      // event.
      historyItem.SparkId = sparkItem.callHistoryId;

      return historyItem;
    }

    private void Log(string message)
    {
      message = string.Format("CallHistory - {0}", message);
      logger.Write(TraceEventType.Information, message);
    }

    private void ClearHistory()
    {
      Log("Clearing history items");
      lock (historyItemsLock)
      {
        historyItems.Clear();
        historyRequestSent = false;
      }
      // Raised after the lock is released, so handlers that read CallHistoryItems do not run while
      // the lock is held.
      historyCleared(this, EventArgs.Empty);
    }

    /// <summary>
    /// canNotify is false during bulk loading, where a single HistoryReady replaces per-item
    /// HistoryAdded events.
    /// </summary>
    private void AddHistoryItem(IHistoryItem item, bool canNotify)
    {
      // Called from bwProcessHistory_DoWork while that thread already holds historyItemsLock; C#
      // lock is reentrant, so this does not deadlock.
      lock (historyItemsLock)
      {
        historyItems.Add(item);
      }

      if (canNotify)
      {
        HistoryAddedEventArgs eventArgs = new HistoryAddedEventArgs();
        eventArgs.HistoryItem = item;
        historyAdded(this, eventArgs);
      }
    }

    private void DeleteHistoryItem(CallHistoryEntriesDeletedEvent sparkEvent)
    {
      lock (historyItemsLock)
      {
        foreach (var id in sparkEvent.historyId)
        {
          // Only the first item with a matching SparkId is removed for each id; an id with no
          // match removes nothing.
          var itemToRemove = historyItems.FirstOrDefault(item => item.SparkId == id);
          historyItems.Remove(itemToRemove);
        }
      }

      // The ids are copied into a new list for the event, so handlers get all requested ids
      // whether or not they were found.
      var eventArgs = new HistoryEntriesDeletedEventArgs()
                        {
                          HistoryId
                            =
                            new List<int
                            >(sparkEvent.historyId)
                        };
      Log("Sending HistoryEntriesDeleted");
      historyEntriesDeleted(this, eventArgs);
    }

    private void SendHistoryReady()
    {
      Log("Sending HistoryReady");
      historyReady(this, EventArgs.Empty);
    }

    /// <summary>
    /// Written by MessageReceived and read by the worker, both under historyItemsLock.
    /// </summary>
    private CallHistoryData[] pendingCallHistoryData = null;
    // The BackgroundWorker is needed because a GetCallHistoryEntriesResponse message from SparkManager.dll can contain a lot of data - potentially
    // many megabytes of data which can result in the UI locking up for multiple seconds. PostProcessHistory is called on 
    // the background thread (bwProcessHistory) and HistoryReady is then raised on the UI thread.
    private BackgroundWorker bwProcessHistory;

    /// <summary>
    /// This callback is responsible for the populating the IHistoryItems in the background.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void bwProcessHistory_DoWork(object sender, DoWorkEventArgs e)
    {
      // The lock is held for the whole mapping, so CallHistoryItems, single-entry adds and
      // deletions wait until the rebuilt list is complete.
      lock (historyItemsLock)
      {
        // The list is emptied and refilled under this lock, so readers and event handlers never
        // see it empty in between.
        if (historyItems.Any())
          historyItems.Clear();

        List<IHistoryItem> populatedItems = new List<IHistoryItem>();

        // Every response entry is mapped, conference entries included; they are only filtered out
        // in PostProcessHistory.
        foreach (var unmappedCallHistoryData in pendingCallHistoryData)
        {
          IHistoryItem historyItem = PopulateHistoryItemFrom(unmappedCallHistoryData);
          populatedItems.Add(historyItem);
        }

        // When the BackgroundWorker thread is done post back to the UI thread. Passing off the HistoryReady notification to be run on the UI thread
        // so that we don't get the dread "This type of CollectionView does not support changes to its SourceCollection from a thread different from the Dispatcher thread" exception.
        // BeginInvoke is non-blocking
        initialApp = initialApp ?? Application.Current;
        // Records the first Application seen and throws InvalidOperationException if a later run
        // finds a different Application.Current.
        if (initialApp == null)
        {
          initialApp = Application.Current;
        }
        else if (initialApp != Application.Current)
        {
          throw new InvalidOperationException();
        }
        // The list is refilled before the lock is released and only HistoryReady is queued with
        // BeginInvoke, so a delete or add arriving afterwards is applied to the refilled list.
        PostProcessHistory(populatedItems);
        Application.Current.Dispatcher.BeginInvoke(new Action(SendHistoryReady));
      }
    }

    /// <summary>
    /// Adds only non-conference items and raises no HistoryAdded events. For example, five mapped
    /// entries with two conferences leave three items in the list.
    /// </summary>
    private void PostProcessHistory(List<IHistoryItem> itemsToAdd)
    {
      foreach (var item in itemsToAdd)
      {
        if (item.IsConference)
        {
          Log("Ignoring call conference history event");
        }
        else
        {
          AddHistoryItem(item, false);
        }
      }
    }
    #endregion

    #region ICallHistoryService Members

    /// <summary>
    /// Starts as a no-op delegate, so raising it needs no null check; subscribers can only remove
    /// handlers they added.
    /// </summary>
    private EventHandler<HistoryAddedEventArgs> historyAdded = (e, a) => { };
    public virtual event EventHandler<HistoryAddedEventArgs> HistoryAdded
    {
      add
      {
        EventHandler<HistoryAddedEventArgs> original;
        EventHandler<HistoryAddedEventArgs> latest;
        // Lock-free update: combine with the current delegate and swap it in only if no other
        // thread has changed the field meanwhile, retrying otherwise.
        do
        {
          original = this.historyAdded;
          EventHandler<HistoryAddedEventArgs> modified = System.Delegate.Combine(original, value) as EventHandler<HistoryAddedEventArgs>;

          latest = System.Threading.Interlocked.CompareExchange(ref this.historyAdded, modified, original);
        } while (latest != original);
      }
      remove
      {
        EventHandler<HistoryAddedEventArgs> original;
        EventHandler<HistoryAddedEventArgs> latest;
        do
        {
          original = this.historyAdded;
          // Same compare-and-swap retry as add, using Delegate.Remove; removing a handler that was
          // never added leaves the delegate unchanged.
          EventHandler<HistoryAddedEventArgs> modified = System.Delegate.Remove(original, value) as EventHandler<HistoryAddedEventArgs>;

          latest = System.Threading.Interlocked.CompareExchange(ref this.historyAdded, modified, original);
        } while (latest != original);
      }
    }

    /// <summary>
    /// Raised by ClearHistory after logout. It uses the same lock-free accessor pattern as
    /// HistoryAdded.
    /// </summary>
    private EventHandler historyCleared = (e, a) => { };
    public virtual event EventHandler HistoryCleared
    {
      add
      {
        EventHandler original;
        EventHandler latest;
        do
        {
          original = this.historyCleared;
          EventHandler modified = System.Delegate.Combine(original, value) as EventHandler;

          latest = System.Threading.Interlocked.CompareExchange(ref this.historyCleared, modified, original);
        } while (latest != original);
      }
      remove
      {
        EventHandler original;
        EventHandler latest;
        do
        {
          original = this.historyCleared;
          EventHandler modified = System.Delegate.Remove(original, value) as EventHandler;

          latest = System.Threading.Interlocked.CompareExchange(ref this.historyCleared, modified, original);
        } while (latest != original);
      }
    }

    /// <summary>
    /// Raised when a request finishes, after a bulk load completes, an error status arrives or the
    /// data is null.
    /// </summary>
    private EventHandler historyReady = (e, a) => { };
    public virtual event EventHandler HistoryReady
    {
      add
      {
        EventHandler original;
        EventHandler latest;
        do
        {
          original = this.historyReady;
          EventHandler modified = System.Delegate.Combine(original, value) as EventHandler;

          latest = System.Threading.Interlocked.CompareExchange(ref this.historyReady, modified, original);
        } while (latest != original);
      }
      remove
      {
        EventHandler original;
        EventHandler latest;
        do
        {
          original = this.historyReady;
          EventHandler modified = System.Delegate.Remove(original, value) as EventHandler;

          latest = System.Threading.Interlocked.CompareExchange(ref this.historyReady, modified, original);
        } while (latest != original);
      }
    }

    /// <summary>
    /// Uses the same no-op initial delegate and compare-and-swap accessors as the other events.
    /// </summary>
    private EventHandler<ServerStatusUpdatedEventArgs> callHistoryServerStatusUpdated = (e, a) => { };
    public virtual event EventHandler<ServerStatusUpdatedEventArgs> CallHistoryServerStatusUpdated
    {
      add
      {
        EventHandler<ServerStatusUpdatedEventArgs> original;
        EventHandler<ServerStatusUpdatedEventArgs> latest;
        do
        {
          original = this.callHistoryServerStatusUpdated;
          EventHandler<ServerStatusUpdatedEventArgs> modified = System.Delegate.Combine(original, value) as EventHandler<ServerStatusUpdatedEventArgs>;

          latest = System.Threading.Interlocked.CompareExchange(ref this.callHistoryServerStatusUpdated, modified, original);
        } while (latest != original);
      }
      remove
      {
        EventHandler<ServerStatusUpdatedEventArgs> original;
        EventHandler<ServerStatusUpdatedEventArgs> latest;
        do
        {
          original = this.callHistoryServerStatusUpdated;
          EventHandler<ServerStatusUpdatedEventArgs> modified = System.Delegate.Remove(original, value) as EventHandler<ServerStatusUpdatedEventArgs>;

          latest = System.Threading.Interlocked.CompareExchange(ref this.callHistoryServerStatusUpdated, modified, original);
        } while (latest != original);
      }
    }

    private EventHandler<HistoryDeletedEventArgs> historyDeleted = (e, a) => { };
    public virtual event EventHandler<HistoryDeletedEventArgs> HistoryDeleted
    {
      add
      {
        EventHandler<HistoryDeletedEventArgs> original;
        EventHandler<HistoryDeletedEventArgs> latest;
        do
        {
          original = this.historyDeleted;
          EventHandler<HistoryDeletedEventArgs> modified = System.Delegate.Combine(original, value) as EventHandler<HistoryDeletedEventArgs>;

          latest = System.Threading.Interlocked.CompareExchange(ref this.historyDeleted, modified, original);
        } while (latest != original);
      }
      remove
      {
        EventHandler<HistoryDeletedEventArgs> original;
        EventHandler<HistoryDeletedEventArgs> latest;
        do
        {
          original = this.historyDeleted;
          EventHandler<HistoryDeletedEventArgs> modified = System.Delegate.Remove(original, value) as EventHandler<HistoryDeletedEventArgs>;

          latest = System.Threading.Interlocked.CompareExchange(ref this.historyDeleted, modified, original);
        } while (latest != original);
      }
    }

    /// <summary>
    /// Raised by DeleteHistoryItem, with the ids taken from the deletion event.
    /// </summary>
    private EventHandler<HistoryEntriesDeletedEventArgs> historyEntriesDeleted = (e, a) => { };
    public virtual event EventHandler<HistoryEntriesDeletedEventArgs> HistoryEntriesDeleted
    {
      add
      {
        EventHandler<HistoryEntriesDeletedEventArgs> original;
        EventHandler<HistoryEntriesDeletedEventArgs> latest;
        do
        {
          original = this.historyEntriesDeleted;
          EventHandler<HistoryEntriesDeletedEventArgs> modified = System.Delegate.Combine(original, value) as EventHandler<HistoryEntriesDeletedEventArgs>;

          latest = System.Threading.Interlocked.CompareExchange(ref this.historyEntriesDeleted, modified, original);
        } while (latest != original);
      }
      remove
      {
        EventHandler<HistoryEntriesDeletedEventArgs> original;
        EventHandler<HistoryEntriesDeletedEventArgs> latest;
        do
        {
          original = this.historyEntriesDeleted;
          EventHandler<HistoryEntriesDeletedEventArgs> modified = System.Delegate.Remove(original, value) as EventHandler<HistoryEntriesDeletedEventArgs>;

          latest = System.Threading.Interlocked.CompareExchange(ref this.historyEntriesDeleted, modified, original);
        } while (latest != original);
      }
    }

    /// <summary>
    /// Resets the service by detaching its event handlers.
    /// </summary>
    public virtual void Reset()
    {
      // Only detaches the handlers. The history list and historyRequestSent are left as they are.
      RemoveEventHandlers();
    }

    private void RemoveEventHandlers()
    {
      loginService.LoginStatusChanged -= HandleLoginStatusChanged;
      contactService.ContactsReady -= HandleContactsReady;
      contactService.ContactsAdded -= ContactsAddedHandler;
      contactService.ContactsDeleted -= ContactsDeletedHandler;
      dateChangedEvent.Unsubscribe(DateChangedEventHandler);
      // Delegates compare equal by target and method, so a new DoWorkEventHandler instance removes
      // the handler added in AttachEventHandlers.
      if (bwProcessHistory != null)
        bwProcessHistory.DoWork -= new DoWorkEventHandler(bwProcessHistory_DoWork);
      engine.MessageReceived -= new EventHandler<ReceivedEventArgs>(MessageReceived);     
    }

    public void ChangeServiceReferences()
    {
      // Handlers are moved from the previous contact service to the newly located one.
      contactService.ContactsReady -= HandleContactsReady;
      contactService.ContactsAdded -= ContactsAddedHandler;
      contactService.ContactsDeleted -= ContactsDeletedHandler;
      // The located service must be non-null, since the following lines subscribe to it.
      contactService = ServiceLocator.Current.GetInstance(typeof(IAggregatedContactsService)) as IAggregatedContactsService;
      contactService.ContactsReady += HandleContactsReady;
      contactService.ContactsAdded += ContactsAddedHandler;
      contactService.ContactsDeleted += ContactsDeletedHandler;
    }

    #endregion
  }

  /// <summary>
  /// Data for one call history entry. Setters are internal, so outside this assembly only SparkId
  /// can be changed.
  /// </summary>
  public class HistoryItem : IHistoryItem
  {
    #region IHistoryItem Members

    public List<IContact> Participants { get; internal set; }

    public DateTime StartTime { get; internal set; }

    public ulong Duration { get; internal set; }

    public string CallType { get; internal set; }

    public bool IsIncoming { get; internal set; }

    public bool IsMissed { get; internal set; }

    public bool IsConference { get; internal set; }

    /// <summary>
    /// The engine's call history id, matched by DeleteHistoryItem.
    /// </summary>
    public int SparkId { get; set; }

    public string FarEndAddress { get; internal set; }

    public string DisplayName { get; internal set; }

    /// <summary>
    /// Never set by CallHistoryService, and CanShowNumberOfCalls is false on every item it builds.
    /// </summary>
    public int NumberOfCalls { get; internal set; }

    public CallHistoryCapabilities CallHistoryCapabilities { get; internal set; }

    #endregion
  }
}
