/*
 * Stand-in for the one Windows shell call that Registrator makes, for Mono on Linux, which
 * resolves "shell32.dll" to libshell32.so. SHChangeNotify tells Explorer that file associations
 * changed; there is no Explorer here to tell, so it does nothing.
 */
void SHChangeNotify(unsigned int event_id, unsigned int flags, const void *item1, const void *item2)
{
    (void)event_id;
    (void)flags;
    (void)item1;
    (void)item2;
}
