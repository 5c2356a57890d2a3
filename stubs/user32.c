/* Stand-in for the two functions of Windows' user32.dll that frmMaster calls to drag its
   borderless window. Built by src/LiveUpdate.csproj as libuser32.so, where Mono looks for
   "user32.dll"; under Mono there is no native window move to hand on to, so both do nothing. */
int ReleaseCapture(void)
{
    return 1;
}

int SendMessage(void *hWnd, int msg, int wParam, int lParam)
{
    return 0;
}
