/* Stand-in for the native firmware loader Lib\Common (GetFirmwares) that the fast-upgrade views
 * (CanFastUpgradeView, UartFastUpgradeView) call with a firmware row of the settings database.
 * Written from those callers: it turns the row's firmware text into link.bin and app.bin in the current directory
 * and returns 6 on success, 1 for a length error, 2 for a hash error, 3 for a hex-to-data error
 * (the codes the callers report). Built as libCommon.so; the desktop App.config maps
 * "Lib\Common" to it.
 *
 * Firmware text (software.file, see DataLink/Desktop/Data/AIRCRAFT_ESC_settings.sql):
 *   "<link hex>:<app hex>:<checksum>", the checksum being the 32-bit sum of all link and app bytes
 *   as 8 hex digits. The rows are stored plain, so the flag (both callers pass false) and the
 *   key are not needed. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define RESULT_OK 6
#define RESULT_LENGTH 1
#define RESULT_HASH 2
#define RESULT_HTOD 3
#define RESULT_OTHER 0
#define LINK_MIN 10
#define APP_MIN 17

static int hex_value(char c)
{
    if (c >= '0' && c <= '9') return c - '0';
    if (c >= 'a' && c <= 'f') return c - 'a' + 10;
    if (c >= 'A' && c <= 'F') return c - 'A' + 10;
    return -1;
}

/* Decodes len hex digits at text into out; returns the byte count or -1 if they are not hex. */
static long hex_to_data(const char *text, size_t len, unsigned char *out)
{
    if (len % 2 != 0) return -1;
    for (size_t i = 0; i < len; i += 2) {
        int hi = hex_value(text[i]), lo = hex_value(text[i + 1]);
        if (hi < 0 || lo < 0) return -1;
        out[i / 2] = (unsigned char)(hi << 4 | lo);
    }
    return (long)(len / 2);
}

static int write_file(const char *name, const unsigned char *data, long len)
{
    FILE *f = fopen(name, "wb");
    if (f == NULL) return 0;
    size_t written = fwrite(data, 1, (size_t)len, f);
    return fclose(f) == 0 && written == (size_t)len;
}

int GetFirmwares(const char *text, int encrypt, int key_length, unsigned char *buff, const unsigned char *key)
{
    (void)encrypt; (void)key_length; (void)key;
    if (text == NULL) return RESULT_LENGTH;

    int result = RESULT_LENGTH;
    const char *link = text;
    const char *app = strchr(link, ':');
    const char *sum = app ? strchr(app + 1, ':') : NULL;
    size_t text_len = strlen(text);
    unsigned char *data = malloc(text_len / 2 + 1);
    if (app != NULL && sum != NULL && data != NULL) {
        app++;
        sum++;
        long link_len = hex_to_data(link, (size_t)(app - 1 - link), data);
        long app_len = link_len < 0 ? -1 : hex_to_data(app, (size_t)(sum - 1 - app), data + link_len);
        char *end;
        unsigned long expected = strtoul(sum, &end, 16);
        if (link_len < 0 || app_len < 0 || end == sum || *end != '\0') {
            result = RESULT_HTOD;
        } else if (link_len < LINK_MIN || app_len < APP_MIN || strlen(sum) != 8) {
            result = RESULT_LENGTH;
        } else {
            uint32_t total = 0;
            for (long i = 0; i < link_len + app_len; i++) total += data[i];
            if (total != (uint32_t)expected) {
                result = RESULT_HASH;
            } else if (write_file("link.bin", data, link_len) && write_file("app.bin", data + link_len, app_len)) {
                if (buff != NULL) buff[0] = 0;
                result = RESULT_OK;
            } else {
                result = RESULT_OTHER;
            }
        }
    }
    free(data);
    return result;
}
