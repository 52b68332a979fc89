/*
 * Stand-in for awclib.dll, the device library of the Nomad / Recon handhelds, which DL4m
 * calls through DllImport("awclib.dll") (DL4.cs, class Recon). Built by src/DL4m.csproj with
 * gcc into libawclib.so next to DL4m.exe.
 *
 * The device's serial number comes from the environment variable DL4M_SERIAL_NUMBER
 * (default "DL4M0000001"), its model number from DL4M_MODEL_NUMBER (default 8, a Nomad;
 * 4 is a Recon).
 */
#include <stdlib.h>
#include <string.h>

/* Writes the serial number into the buffer as UTF-16LE, zero-filled after it, as far as the
 * buffer holds it, and answers TRUE. The serial number is plain ASCII. */
int GetSerialNumber(unsigned char *pUnitSerialNumber, int size)
{
    const char *serial = getenv("DL4M_SERIAL_NUMBER");
    if (serial == NULL) serial = "DL4M0000001";
    memset(pUnitSerialNumber, 0, size);
    for (int i = 0; serial[i] != 0 && 2 * i + 1 < size; i++)
        pUnitSerialNumber[2 * i] = (unsigned char)serial[i];
    return 1;
}

int GetModelNumber(void)
{
    const char *model = getenv("DL4M_MODEL_NUMBER");
    return model != NULL ? atoi(model) : 8;
}
