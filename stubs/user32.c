/* Stand-in for Windows' user32.dll, which Linux does not have: the two calls the game makes to
   grey out the window's Close item. There is no system menu here, so nothing is greyed. The build
   compiles this into a file named user32.dll beside the program. */
void *GetSystemMenu(void *hWnd, int bRevert)
{
    return hWnd;
}

int EnableMenuItem(void *hMenu, unsigned int uIDEnableItem, unsigned int uEnable)
{
    return 0;
}
