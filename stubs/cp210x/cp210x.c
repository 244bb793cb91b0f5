/* cp210x: native stand-in for Silicon Labs CP210xManufacturing.dll and CP210xRuntime.dll
 * (vendor Windows DLLs, not available here). It exports the entry points of
 * src/CP210x/CP210x.cs that the program calls, and answers honestly that no CP210x device is
 * attached: GetNumDevices reports 0 (success), Open reports CP210x_DEVICE_NOT_FOUND, and every
 * call on a handle reports CP210x_INVALID_HANDLE (so LR3 modules are reset by the user instead).
 * Build (same source for both libraries; Mono maps "X.dll" to libX.so in the exe's directory):
 *   gcc -shared -fPIC -O2 -o libCP210xManufacturing.so cp210x.c
 *   gcc -shared -fPIC -O2 -o libCP210xRuntime.so cp210x.c */
#include <stdint.h>

enum { CP210x_SUCCESS = 0x00, CP210x_INVALID_HANDLE = 0x01, CP210x_DEVICE_NOT_FOUND = 0xFF };
typedef void *HANDLE;

int CP210x_GetNumDevices(int *n) { if (n) *n = 0; return CP210x_SUCCESS; }
int CP210x_Open(int dev, HANDLE *h) { (void)dev; if (h) *h = 0; return CP210x_DEVICE_NOT_FOUND; }
int CP210x_Close(HANDLE h) { (void)h; return CP210x_INVALID_HANDLE; }
int CP210x_GetPartNumber(HANDLE h, uint8_t *p) { (void)h; (void)p; return CP210x_INVALID_HANDLE; }
int CP210x_GetDeviceVid(HANDLE h, uint16_t *v) { (void)h; (void)v; return CP210x_INVALID_HANDLE; }
int CP210x_GetDevicePid(HANDLE h, uint16_t *v) { (void)h; (void)v; return CP210x_INVALID_HANDLE; }
int CP210x_GetDeviceSerialNumber(HANDLE h, void *buf, uint8_t *len, int ascii)
    { (void)h; (void)buf; (void)ascii; if (len) *len = 0; return CP210x_INVALID_HANDLE; }
int CP210xRT_WriteLatch(HANDLE h, uint16_t mask, uint16_t latch) { (void)h; (void)mask; (void)latch; return CP210x_INVALID_HANDLE; }
