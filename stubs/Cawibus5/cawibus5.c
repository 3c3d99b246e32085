/*
 * Stand-in for the maker's native bus driver Cawibus5_Win32.dll, which cannot be had.
 * It carries bus messages over a serial line (a socat pseudo-terminal here) in frames of its own:
 *
 *   0x7E, source address, destination address, channel, length, payload[length], checksum
 *
 * where the checksum is the XOR of the source address through the last payload byte.
 * hardware_cawibus_receive hands the caller a frame addressed to it as
 * [source, destination, channel, payload...] and returns that byte count (0 on a timeout).
 */
#include <fcntl.h>
#include <poll.h>
#include <stdint.h>
#include <string.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>

#define FRAME_START 0x7E

static int port_fd = -1;
static uint8_t own_address;

/* The port name comes as UTF-16 (CharSet.Unicode). */
void hardware_init(const uint16_t *port, uint8_t address)
{
    char path[256];
    size_t i;
    struct termios tio;

    for (i = 0; i < sizeof(path) - 1 && port[i] != 0; i++)
        path[i] = (char)port[i];
    path[i] = 0;

    if (port_fd >= 0)
        close(port_fd);

    own_address = address;
    port_fd = open(path, O_RDWR | O_NOCTTY);
    if (port_fd < 0)
        return;

    if (tcgetattr(port_fd, &tio) == 0)
    {
        cfmakeraw(&tio);
        cfsetispeed(&tio, B115200);
        cfsetospeed(&tio, B115200);
        tcsetattr(port_fd, TCSANOW, &tio);
    }
}

uint8_t hardware_cawibus_send(uint8_t channel, uint8_t dst, const uint8_t *data, uint8_t length)
{
    uint8_t frame[262];
    uint8_t checksum;
    int i, n = 0;

    if (port_fd < 0)
        return 0;

    frame[n++] = FRAME_START;
    frame[n++] = own_address;
    frame[n++] = dst;
    frame[n++] = channel;
    frame[n++] = length;
    memcpy(frame + n, data, length);
    n += length;

    checksum = 0;
    for (i = 1; i < n; i++)
        checksum ^= frame[i];
    frame[n++] = checksum;

    return write(port_fd, frame, n) == n;
}

static long now_ms(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec * 1000L + ts.tv_nsec / 1000000L;
}

/* Reads one byte, waiting at most until the deadline; -1 on a timeout or error. */
static int read_byte(long deadline)
{
    struct pollfd pfd = { port_fd, POLLIN, 0 };
    uint8_t value;
    long left = deadline - now_ms();

    if (left < 0 || poll(&pfd, 1, (int)left) <= 0 || read(port_fd, &value, 1) != 1)
        return -1;
    return value;
}

uint8_t hardware_cawibus_receive(uint8_t *buffer, uint64_t timeout)
{
    long deadline = now_ms() + (long)timeout;
    uint8_t frame[260];
    int value, i, length;
    uint8_t checksum;

    if (port_fd < 0)
        return 0;

    for (;;)
    {
        do
        {
            value = read_byte(deadline);
            if (value < 0)
                return 0;
        } while (value != FRAME_START);

        /* source, destination, channel, length */
        for (i = 0; i < 4; i++)
        {
            if ((value = read_byte(deadline)) < 0)
                return 0;
            frame[i] = (uint8_t)value;
        }
        length = frame[3];
        for (i = 0; i <= length; i++)
        {
            if ((value = read_byte(deadline)) < 0)
                return 0;
            frame[4 + i] = (uint8_t)value;
        }

        checksum = 0;
        for (i = 0; i < 4 + length; i++)
            checksum ^= frame[i];

        /* Frames with a wrong checksum, too long for the caller or for another node are dropped. */
        if (checksum != frame[4 + length] || frame[1] != own_address || length > 252)
            continue;

        buffer[0] = frame[0];
        buffer[1] = frame[1];
        buffer[2] = frame[2];
        memcpy(buffer + 3, frame + 4, length);
        return (uint8_t)(3 + length);
    }
}

void hardware_close_com(void)
{
    if (port_fd >= 0)
        close(port_fd);
    port_fd = -1;
}
