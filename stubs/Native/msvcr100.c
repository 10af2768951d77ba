/* Stand-in for the C runtime's _controlfp (msvcr100) that the fast-upgrade views call after the
 * native firmware loader. Built as libmsvcr100.so, which Mono finds for [DllImport("msvcr100")]
 * by itself. The control word uses the documented _controlfp bits; the rounding mode and the
 * exception masks are applied to the floating-point environment through <fenv.h>. */
#define _GNU_SOURCE
#include <fenv.h>

#define MCW_EM 0x0008001F
#define EM_INEXACT 0x00000001
#define EM_UNDERFLOW 0x00000002
#define EM_OVERFLOW 0x00000004
#define EM_ZERODIVIDE 0x00000008
#define EM_INVALID 0x00000010
#define EM_DENORMAL 0x00080000
#define MCW_RC 0x00000300
#define RC_NEAR 0x00000000
#define RC_DOWN 0x00000100
#define RC_UP 0x00000200
#define RC_CHOP 0x00000300
#define MCW_PC 0x00030000

/* Precision control has no counterpart outside the x87 unit: its bits are kept as set. */
static unsigned int precision = 0x00010000;
static unsigned int denormal = EM_DENORMAL;

static const struct { unsigned int em; int fe; } exceptions[] = {
    { EM_INEXACT, FE_INEXACT }, { EM_UNDERFLOW, FE_UNDERFLOW }, { EM_OVERFLOW, FE_OVERFLOW },
    { EM_ZERODIVIDE, FE_DIVBYZERO }, { EM_INVALID, FE_INVALID },
};

static unsigned int current(void)
{
    unsigned int word = precision | denormal;
    int enabled = fegetexcept();
    for (unsigned int i = 0; i < sizeof exceptions / sizeof exceptions[0]; i++)
        if (!(enabled & exceptions[i].fe))
            word |= exceptions[i].em;
    switch (fegetround()) {
    case FE_DOWNWARD: word |= RC_DOWN; break;
    case FE_UPWARD: word |= RC_UP; break;
    case FE_TOWARDZERO: word |= RC_CHOP; break;
    default: word |= RC_NEAR; break;
    }
    return word;
}

int _controlfp(int value, int mask)
{
    unsigned int word = (current() & ~(unsigned int)mask) | ((unsigned int)value & (unsigned int)mask);
    if (mask & MCW_RC) {
        switch (word & MCW_RC) {
        case RC_DOWN: fesetround(FE_DOWNWARD); break;
        case RC_UP: fesetround(FE_UPWARD); break;
        case RC_CHOP: fesetround(FE_TOWARDZERO); break;
        default: fesetround(FE_TONEAREST); break;
        }
    }
    if (mask & MCW_EM) {
        for (unsigned int i = 0; i < sizeof exceptions / sizeof exceptions[0]; i++) {
            if (word & exceptions[i].em)
                fedisableexcept(exceptions[i].fe);
            else
                feenableexcept(exceptions[i].fe);
        }
        denormal = word & EM_DENORMAL;
    }
    if (mask & MCW_PC)
        precision = word & MCW_PC;
    return (int)current();
}
