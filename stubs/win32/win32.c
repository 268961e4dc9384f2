/*
 * Stand-in for the Windows kernel32 and user32 entry points that the program calls at run time
 * (Linux has no such libraries). Mono maps the DLL names to this library through the <dllmap>
 * entries of the program's app.config.
 * INI reading, events, Sleep and GetTickCount do the real work; the window-manager calls only
 * report success.
 */
#include <ctype.h>
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>
#include <unistd.h>

/* ---- INI files ---- */

static char *trim(char *s)
{
	char *e;
	while (isspace((unsigned char)*s))
		s++;
	e = s + strlen(s);
	while (e > s && isspace((unsigned char)e[-1]))
		*--e = 0;
	return s;
}

/* Copies the value of key in section of file into value (size bytes); 1 when found. */
static int ini_find(const char *section, const char *key, const char *file, char *value, size_t size)
{
	char line[4096];
	int in_section = 0, found = 0;
	FILE *f = fopen(file, "r");
	if (!f)
		return 0;
	while (!found && fgets(line, sizeof line, f)) {
		char *s = trim(line), *eq;
		if (*s == ';' || *s == 0)
			continue;
		if (*s == '[') {
			char *end = strchr(s, ']');
			if (end)
				*end = 0;
			in_section = strcasecmp(trim(s + 1), section) == 0;
			continue;
		}
		eq = strchr(s, '=');
		if (!in_section || !eq)
			continue;
		*eq = 0;
		if (strcasecmp(trim(s), key) == 0) {
			char *v = trim(eq + 1);
			size_t n = strlen(v);
			if (n >= 2 && (v[0] == '"' || v[0] == '\'') && v[n - 1] == v[0]) {
				v[n - 1] = 0;
				v++;
			}
			snprintf(value, size, "%s", v);
			found = 1;
		}
	}
	fclose(f);
	return found;
}

unsigned int GetPrivateProfileStringA(const char *section, const char *key, const char *def,
	char *ret, unsigned int size, const char *file)
{
	char value[4096];
	if (!ret || size == 0)
		return 0;
	if (!section || !key || !ini_find(section, key, file, value, sizeof value))
		snprintf(value, sizeof value, "%s", def ? def : "");
	snprintf(ret, size, "%s", value);
	return (unsigned int)strlen(ret);
}

unsigned int GetPrivateProfileString(const char *section, const char *key, const char *def,
	char *ret, unsigned int size, const char *file)
{
	return GetPrivateProfileStringA(section, key, def, ret, size, file);
}

unsigned int GetPrivateProfileIntA(const char *section, const char *key, int def, const char *file)
{
	char value[4096];
	if (!section || !key || !ini_find(section, key, file, value, sizeof value))
		return (unsigned int)def;
	return (unsigned int)atoi(value);
}

unsigned int GetPrivateProfileInt(const char *section, const char *key, int def, const char *file)
{
	return GetPrivateProfileIntA(section, key, def, file);
}

/* ---- time ---- */

void Sleep(unsigned int ms)
{
	usleep((useconds_t)ms * 1000);
}

unsigned int GetTickCount(void)
{
	struct timespec ts;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	return (unsigned int)(ts.tv_sec * 1000 + ts.tv_nsec / 1000000);
}

/* ---- events ---- */

struct event {
	pthread_mutex_t mutex;
	pthread_cond_t cond;
	int manual_reset;
	int signalled;
};

void *CreateEventA(void *attributes, int manual_reset, int initial_state, const char *name)
{
	struct event *ev = calloc(1, sizeof *ev);
	pthread_mutex_init(&ev->mutex, NULL);
	pthread_cond_init(&ev->cond, NULL);
	ev->manual_reset = manual_reset;
	ev->signalled = initial_state;
	return ev;
}

/* 0 when the event is signalled, 258 (WAIT_TIMEOUT) when the time runs out. */
unsigned int WaitForSingleObject(void *handle, unsigned int ms)
{
	struct event *ev = handle;
	struct timespec until;
	int rc = 0;
	clock_gettime(CLOCK_REALTIME, &until);
	until.tv_sec += ms / 1000;
	until.tv_nsec += (long)(ms % 1000) * 1000000;
	if (until.tv_nsec >= 1000000000) {
		until.tv_sec++;
		until.tv_nsec -= 1000000000;
	}
	pthread_mutex_lock(&ev->mutex);
	while (!ev->signalled && rc != ETIMEDOUT) {
		if (ms == 0xFFFFFFFF)
			pthread_cond_wait(&ev->cond, &ev->mutex);
		else
			rc = pthread_cond_timedwait(&ev->cond, &ev->mutex, &until);
	}
	rc = ev->signalled ? 0 : 258;
	if (rc == 0 && !ev->manual_reset)
		ev->signalled = 0;
	pthread_mutex_unlock(&ev->mutex);
	return (unsigned int)rc;
}

int SetEvent(void *handle)
{
	struct event *ev = handle;
	pthread_mutex_lock(&ev->mutex);
	ev->signalled = 1;
	pthread_cond_broadcast(&ev->cond);
	pthread_mutex_unlock(&ev->mutex);
	return 1;
}

int ResetEvent(void *handle)
{
	struct event *ev = handle;
	pthread_mutex_lock(&ev->mutex);
	ev->signalled = 0;
	pthread_mutex_unlock(&ev->mutex);
	return 1;
}

/* ---- window manager (plain stand-ins) ---- */

int GetSystemMenu(int hwnd, int revert)
{
	return hwnd ? hwnd : 1;
}

int EnableMenuItem(int menu, int item, int enable)
{
	return 0;
}

intptr_t SendMessageA(void *hwnd, unsigned int msg, uintptr_t wparam, uintptr_t lparam)
{
	return 0;
}
