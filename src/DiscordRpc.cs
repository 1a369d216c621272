/*
 * Declares the native entry points and data layouts of discord-rpc.dll for platform invoke, so
 * managed code can open a rich-presence session, push presence updates, run pending callbacks and
 * shut the session down. All four functions use the Cdecl calling convention, and both structs use
 * sequential layout so that their field order matches the native definitions.
 */
using System;
using System.Runtime.InteropServices;

namespace Launcher
{
    public static class DiscordRpc
    {
        const string discordDll = "discord-rpc.dll";

        [DllImport(discordDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Discord_Initialize(string applicationId, IntPtr handlers, bool autoRegister, string optionalSteamId);

        [DllImport(discordDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Discord_UpdatePresence(ref RichPresence presence);

        [DllImport(discordDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Discord_Shutdown();

        [DllImport(discordDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Discord_RunCallbacks();

        [StructLayout(LayoutKind.Sequential)]
        public struct Button
        {
            public string label;
            public string url;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RichPresence
        {
            public string state;
            public string details;
            /// <summary>
            /// Seconds since the Unix epoch; UpdatePresence in the window fills this with the
            /// current UTC time.
            /// </summary>
            public long startTimestamp;
            public long endTimestamp;
            public string largeImageKey;
            public string largeImageText;
            public string smallImageKey;
            public string smallImageText;
            public string partyId;
            public int partySize;
            public int partyMax;
            public string matchSecret;
            public string joinSecret;
            public string spectateSecret;
            public int instance;
            /// <summary>
            /// Marshalled inline as a fixed block of two Button structs rather than as a pointer,
            /// matching a native array of fixed size two.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public Button[] buttons;
        }
    }
}
