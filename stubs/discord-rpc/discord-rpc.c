/* Stand-in for Discord's native discord-rpc library, which DiscordRpc (src/MainWindow.xaml.cs)
 * imports as "discord-rpc.dll". It talks to no Discord client: Discord_UpdatePresence prints the
 * presence's state and details, the other three functions do nothing.
 * Build: gcc -shared -o discord-rpc.dll stubs/discord-rpc/discord-rpc.c (MinGW exports every
 * function, with C's default cdecl convention). */
#include <stdio.h>

/* The leading fields of DiscordRpc.RichPresence, in its order; the stand-in reads no further. */
typedef struct RichPresence {
    const char* state;
    const char* details;
} RichPresence;

void Discord_Initialize(const char* applicationId, void* handlers, int autoRegister, const char* optionalSteamId)
{
}

void Discord_UpdatePresence(const RichPresence* presence)
{
    printf("Discord presence: %s - %s\n", presence->state ? presence->state : "", presence->details ? presence->details : "");
    fflush(stdout);
}

void Discord_Shutdown(void)
{
}

void Discord_RunCallbacks(void)
{
}
