/* A plain stand-in for the plug-in's iOS native side (over the ad network's SDK), which can't be
   had here. Each entry point writes what it received to standard output. */
#include <stdio.h>

static char lastInit[256];

void _em_VungleAd_Init(const char *appId, int debugMode)
{
	snprintf(lastInit, sizeof lastInit, "_em_VungleAd_Init %s %d", appId, debugMode);
	puts(lastInit);
	fflush(stdout);
}

/* What Init last received, so a test can read it. */
const char *_em_VungleAd_LastInit(void)
{
	return lastInit;
}

void _em_VungleAd_onFocusGot(void)
{
	puts("_em_VungleAd_onFocusGot");
	fflush(stdout);
}

void _em_VungleAd_onFocusLost(void)
{
	puts("_em_VungleAd_onFocusLost");
	fflush(stdout);
}
