/*
 * Carries lifecycle information for the Xbox One platform between the engine and scripts. Static
 * extern methods query activation details, execution state and resource availability. Private
 * static methods ending in Result forward suspend, resume, resource, GPU and window-activation
 * notifications to public static delegate fields that scripts assign. OnActivatedImpl builds
 * LaunchActivatedEventArgs or ProtocolActivatedEventArgs from raw values and passes them to
 * OnActivationEvent. Each forwarding method does nothing while its delegate is null.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine.Scripting;

namespace UnityEngine
{
/// <summary>
/// Holds the data common to every activation; handlers can check Kind and cast to the Launch or
/// Protocol subclass to read the extra fields.
/// </summary>
public class ActivatedEventArgs
{
    public XboxOneActivationKind Kind { get; set; }

    public XboxOneApplicationExecutionState PreviousExecutionState { get; set; }
}

public sealed class LaunchActivatedEventArgs : ActivatedEventArgs
{
    public String Arguments { get; set; }

    public String TileId { get; set; }
}

public sealed class ProtocolActivatedEventArgs : ActivatedEventArgs
{
    public Uri URI { get; set; }
}
public sealed class XboxOnePLM
{
    public delegate void ResourceAvailabilityChangedEvent (bool amConstrained);
    public delegate void WindowActivatedChangedEvent (XboxOneCoreWindowActivationState windowActivationState);
    public delegate void GPUAvailabilityChangedEvent(XboxOneResourceAvailability availability);
    public delegate void SuspendingEvent ();
    public delegate void ApplicationSuspendingEvent(bool midLoad);
    public delegate void ResumingEvent (double secondsSuspended);
    public delegate void ActivationEvent (ActivatedEventArgs args);

    /// <summary>
    /// These are plain public delegate fields rather than events, so assigning with = replaces
    /// every handler already attached, and += is needed to combine handlers.
    /// </summary>
    public static ResourceAvailabilityChangedEvent OnResourceAvailabilityChangedEvent;
    public static WindowActivatedChangedEvent OnWindowActivatedChangedEvent;
    public static GPUAvailabilityChangedEvent OnGPUAvailabilityChangedEvent;
    public static SuspendingEvent OnSuspendingEvent;
    public static ApplicationSuspendingEvent OnApplicationSuspendingEvent;
    public static ResumingEvent OnResumingEvent;
    public static ActivationEvent OnActivationEvent;
            
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [GeneratedByOldBindingsGenerator]
    public static extern XboxOneApplicationExecutionState GetPreviousExecutionState();

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [GeneratedByOldBindingsGenerator]
    public static extern bool HaveActivationArgs();

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [GeneratedByOldBindingsGenerator]
    public static extern XboxOneActivationKind GetActivationKind();

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [GeneratedByOldBindingsGenerator]
    public static extern string GetActivationUri();

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [GeneratedByOldBindingsGenerator]
    public static extern string GetActivationTileId();

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [GeneratedByOldBindingsGenerator]
    public static extern string GetActivationArguments();

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [GeneratedByOldBindingsGenerator]
    public static extern bool AmConstrained();

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [GeneratedByOldBindingsGenerator]
    public static extern void AmReadyToSuspendNow();

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [GeneratedByOldBindingsGenerator]
    public static extern XboxOneResourceAvailability GetResourceAvailability();

    internal XboxOnePLM()
    { }

    // Platform Lifecycle Management Events
    private static void ResourceAvailabilityChangedEventResult (bool amConstrained)
    {
        // The null check makes a notification a no-op when no script has subscribed.
        if (XboxOnePLM.OnResourceAvailabilityChangedEvent != null)
            XboxOnePLM.OnResourceAvailabilityChangedEvent(amConstrained);
    }

    private static void WindowActivatedChangedEventResult (XboxOneCoreWindowActivationState windowActivationState)
    {
        if (XboxOnePLM.OnWindowActivatedChangedEvent != null)
            XboxOnePLM.OnWindowActivatedChangedEvent(windowActivationState);
    }

    /// <summary>
    /// Availability arrives as an int and is cast straight to the enum, so a value outside the
    /// defined members still reaches the handler unchanged.
    /// </summary>
    private static void GPUAvailabilityChangedEventResult(int availability)
    {
        if (XboxOnePLM.OnGPUAvailabilityChangedEvent != null)
            XboxOnePLM.OnGPUAvailabilityChangedEvent((XboxOneResourceAvailability)availability);
    }

    /// <summary>
    /// One suspend notification feeds both delegates in order: the parameterless OnSuspendingEvent
    /// runs first, then OnApplicationSuspendingEvent receives the midLoad flag.
    /// </summary>
    private static void SuspendingEventResult (bool midLoad)
    {
        if (XboxOnePLM.OnSuspendingEvent != null)
            XboxOnePLM.OnSuspendingEvent();
        if (XboxOnePLM.OnApplicationSuspendingEvent != null)
            XboxOnePLM.OnApplicationSuspendingEvent (midLoad);
    }

    private static void ResumingEventResult (double secondsSuspended)
    {
        if (XboxOnePLM.OnResumingEvent != null)
            XboxOnePLM.OnResumingEvent (secondsSuspended);
    }

    /// <summary>
    /// No arguments are built unless a handler exists. Kinds other than Launch and Protocol raise
    /// nothing, and since the kind matches at most one of the two checks, each call raises at most
    /// one event.
    /// </summary>
    public static void OnActivatedImpl(int kind, int previousstate, string tileid, string uri, string arguments)
    {
        if (XboxOnePLM.OnActivationEvent != null) {
            XboxOneActivationKind activationKind = (XboxOneActivationKind) kind;
            XboxOneApplicationExecutionState previousState = (XboxOneApplicationExecutionState) previousstate;

            if (activationKind == XboxOneActivationKind.Launch)
            {
                // A launch uses tileid and arguments and ignores uri.
                LaunchActivatedEventArgs args = new LaunchActivatedEventArgs();
                args.Kind = activationKind;
                args.PreviousExecutionState = previousState;
                args.Arguments = arguments;
                args.TileId = tileid;

                XboxOnePLM.OnActivationEvent(args);
            }

            if (activationKind == XboxOneActivationKind.Protocol)
            {
                ProtocolActivatedEventArgs args = new ProtocolActivatedEventArgs();
                args.Kind = activationKind;
                args.PreviousExecutionState = previousState;
                // A protocol activation uses only uri. new Uri throws if uri is null or not a
                // valid absolute URI, and the handler is then never called.
                args.URI = new Uri(uri);

                XboxOnePLM.OnActivationEvent(args);
            }
        }
    }
};
}
