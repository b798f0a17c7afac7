/*
 * Stand-in for the two USER32 calls of CallaVan's Program, built as libUSER32.DLL.so beside the .exe
 * where there is no Windows. Program declares both with CharSet.Unicode, so strings arrive as UTF-16.
 */

/* Registered messages take ids from 0xC000 to 0xFFFF. The id is a hash of the string, so every caller
 * of the same string, in any process, gets the same id. */
int RegisterWindowMessageW(const unsigned short *name)
{
	unsigned int hash = 2166136261u;

	while (*name) {
		hash = (hash ^ *name++) * 16777619u;
	}
	return 0xC000 + (int)(hash % 0x4000);
}

/* There are no other windows here to reach: -1 is Windows' result for a broadcast that could not be
 * made, and no recipient is left. */
int BroadcastSystemMessageA(int flags, int *recipients, int message, int wParam, int lParam)
{
	*recipients = 0;
	return -1;
}
