/*
 * Stand-in for Windows' Magnification.dll, on Linux. MagInitialize and MagUninitialize succeed,
 * and MagSetFullscreenColorEffect prints the 25 values of the colour matrix it gets, a row a line.
 */
#include <stdio.h>

int MagInitialize(void)
{
    return 1;
}

int MagUninitialize(void)
{
    return 1;
}

int MagSetFullscreenColorEffect(const float *transform)
{
    for (int i = 0; i < 25; ++i)
    {
        printf("%g%c", transform[i], i % 5 == 4 ? '\n' : ' ');
    }
    fflush(stdout);
    return 1;
}
