/* Stand-in for the two Win32 INI calls of kernel32 that the program imports, built as
 * libkernel32.so for Mono on Linux: GetPrivateProfileString and WritePrivateProfileString
 * read and write "key=value" lines under "[section]" headers of a plain INI file. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define LINE_MAX_LEN 1024

static char *trim(char *s)
{
	char *end;
	while (isspace((unsigned char)*s))
		s++;
	end = s + strlen(s);
	while (end > s && isspace((unsigned char)end[-1]))
		*--end = '\0';
	return s;
}

/* Returns 1 and the section name in *name when the line is a "[section]" header. */
static int section_of(char *line, char **name)
{
	char *s = trim(line), *close;
	if (*s != '[' || (close = strchr(s, ']')) == NULL)
		return 0;
	*close = '\0';
	*name = trim(s + 1);
	return 1;
}

/* Returns 1 and the value in *value when the line is "key=value" for the given key. */
static int value_of(char *line, const char *key, char **value)
{
	char *eq = strchr(line, '=');
	if (eq == NULL)
		return 0;
	*eq = '\0';
	if (strcasecmp(trim(line), key) != 0)
		return 0;
	*value = trim(eq + 1);
	return 1;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
	char *ret, int size, const char *path)
{
	char line[LINE_MAX_LEN], *name, *value;
	const char *found = def ? def : "";
	int in_section = 0;
	FILE *f = fopen(path, "r");

	if (f != NULL) {
		while (fgets(line, sizeof line, f) != NULL) {
			if (section_of(line, &name))
				in_section = strcasecmp(name, section) == 0;
			else if (in_section && value_of(line, key, &value)) {
				found = value;
				break;
			}
		}
		fclose(f);
	}
	if (size <= 0)
		return 0;
	strncpy(ret, found, size - 1);
	ret[size - 1] = '\0';
	return (int)strlen(ret);
}

/* Rewrites the file with key=value in its section, adding the section or the file when absent. */
long WritePrivateProfileString(const char *section, const char *key, const char *val,
	const char *path)
{
	char line[LINE_MAX_LEN], copy[LINE_MAX_LEN], *name, *value;
	char *out = NULL;
	size_t out_len = 0;
	int in_section = 0, written = 0;
	FILE *f = fopen(path, "r"), *mem = open_memstream(&out, &out_len);

	if (mem == NULL)
		return 0;
	if (f != NULL) {
		while (fgets(line, sizeof line, f) != NULL) {
			strcpy(copy, line);
			if (section_of(copy, &name)) {
				if (in_section && !written) {
					fprintf(mem, "%s=%s\n", key, val);
					written = 1;
				}
				in_section = strcasecmp(name, section) == 0;
			} else if (in_section && !written && value_of(copy, key, &value)) {
				fprintf(mem, "%s=%s\n", key, val);
				written = 1;
				continue;
			}
			fputs(line, mem);
			if (line[strlen(line) - 1] != '\n')
				fputc('\n', mem);
		}
		fclose(f);
	}
	if (!written) {
		if (!in_section)
			fprintf(mem, "[%s]\n", section);
		fprintf(mem, "%s=%s\n", key, val);
	}
	fclose(mem);
	f = fopen(path, "w");
	if (f != NULL) {
		fwrite(out, 1, out_len, f);
		fclose(f);
	}
	free(out);
	return f != NULL;
}
