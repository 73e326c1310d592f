/*
 * Stand-in for the native margin engine SysaRex.dll, built as libSysaRex.so for Mono away from
 * Windows. It has the entry points mainForm declares and computes a plain scenario margin from
 * the files it is given: nothing is canned. The README describes the two file layouts it reads
 * and the results it writes.
 *
 * Return codes: 0 success, 1 success with warnings, any other value an error with the call left
 * undone. Every message is kept in memory and the whole log is written on ICE_CloseLogFile.
 * Paths may come with Windows separators; they are read with '/' in their place.
 */
#define _GNU_SOURCE
#include <locale.h>
#include <math.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define SCENARIOS 16
#define ICE_OK 0
#define ICE_WARNINGS 1
#define ICE_ERR_FILE 2
#define ICE_ERR_THRESHOLD 3
#define ICE_ERR_STOPPED 4
#define ICE_ERR_NOT_LOADED 5

#define COPY(dst, src) snprintf((dst), sizeof(dst), "%s", (src))
#define PUSH(array, count) ((array) = realloc((array), ((count) + 1) * sizeof *(array)), memset(&(array)[(count)], 0, sizeof *(array)), &(array)[(count)++])

typedef int (*ProgressCallback)(int id, int count, int maximum);

typedef struct { char contract[64], expiry[32]; double strike, delta, loss[SCENARIOS]; } Series;
typedef struct { char contract[64]; double intermonth, prompt, strategy; } Rates;
typedef struct { char contractA[64], contractB[64]; double rate; } Spread;
typedef struct { char account[64], contract[64], expiry[32]; double strike, quantity; } Position;
typedef struct { Position *positions; int count, deltaSplit, byFile; } PositionSet;
typedef struct { char time[32]; const char *severity; char *text; } Entry;
typedef struct { const char *account; int series; double quantity; } Holding;
typedef struct {
    const char *contract;
    int first, last, scenario;
    double valueLoss[SCENARIOS], scanningRisk, delta, earliestDelta, spreadLots, longLots, shortLots;
    double intermonthCharge, promptDateCharge, strategyCharge, margin;
} ContractResult;

static Series *g_series;
static int g_seriesCount;
static Rates *g_rates;
static int g_ratesCount;
static Spread *g_spreads;
static int g_spreadCount;
static int g_parametersLoaded;
static char g_businessDate[64];
static PositionSet *g_sets;
static int g_setCount;
static Entry *g_entries;
static int g_entryCount, g_lastMessage = -1;
static char g_logPath[4096];
static int g_warningCount, g_warningThreshold = 200, g_callWarnings;
static ProgressCallback g_progress;

static void vlog(const char *severity, const char *format, va_list args)
{
    char text[2048];
    time_t now = time(NULL);
    Entry *entry = PUSH(g_entries, g_entryCount);

    vsnprintf(text, sizeof text, format, args);
    strftime(entry->time, sizeof entry->time, "%Y-%m-%dT%H:%M:%S", localtime(&now));
    entry->severity = severity;
    entry->text = strdup(text);

    /* Within a call that warned, the last warning stays the message to show with its code. */
    if (strcmp(severity, "info") || !g_callWarnings)
        g_lastMessage = g_entryCount - 1;
}

static void info(const char *format, ...)
{
    va_list args;
    va_start(args, format);
    vlog("info", format, args);
    va_end(args);
}

/* Logs an error and returns its code. */
static int fail(int code, const char *format, ...)
{
    va_list args;
    va_start(args, format);
    vlog("error", format, args);
    va_end(args);
    return code;
}

/* Logs a warning; returns non-zero once the count has passed the threshold. */
static int warn(const char *format, ...)
{
    va_list args;
    va_start(args, format);
    vlog("warning", format, args);
    va_end(args);
    g_callWarnings++;
    return ++g_warningCount > g_warningThreshold;
}

/* Reports progress as a percentage; returns non-zero when the caller asks to stop. */
static int progress(int done, int total, int *lastPercent)
{
    int percent = total > 0 ? (int)((long long)done * 100 / total) : 100;
    if (percent == *lastPercent || !g_progress)
        return 0;
    *lastPercent = percent;
    return g_progress(0, percent, 100) != 0;
}

static char *local_path(char *buffer, size_t size, const char *path)
{
    char *c;
    snprintf(buffer, size, "%s", path);
    for (c = buffer; *c; c++)
        if (*c == '\\')
            *c = '/';
    return buffer;
}

/* Splits a CSV line in place; fields lose surrounding blanks and quotes. */
static int split(char *line, char **fields, int max)
{
    int count = 0, i;
    char *end;

    line[strcspn(line, "\r\n")] = '\0';
    while (count < max) {
        fields[count++] = line;
        if (!(line = strchr(line, ',')))
            break;
        *line++ = '\0';
    }
    for (i = 0; i < count; i++) {
        while (*fields[i] == ' ' || *fields[i] == '"')
            fields[i]++;
        end = fields[i] + strlen(fields[i]);
        while (end > fields[i] && (end[-1] == ' ' || end[-1] == '"'))
            *--end = '\0';
    }
    return count;
}

static int number(const char *text, double *value)
{
    char *end;
    if (!*text)
        return 0;
    *value = strtod(text, &end);
    return *end == '\0';
}

static int same_strike(double a, double b)
{
    return fabs(a - b) < 1e-9;
}

static int parse_parameter(char **field, int count)
{
    int i, ok = 1;

    if (!strcmp(field[0], "20") && count == 5 + SCENARIOS) {
        Series series;
        COPY(series.contract, field[1]);
        COPY(series.expiry, field[2]);
        ok = number(field[3], &series.strike) && number(field[4], &series.delta);
        for (i = 0; ok && i < SCENARIOS; i++)
            ok = number(field[5 + i], &series.loss[i]);
        if (ok)
            *PUSH(g_series, g_seriesCount) = series;
        return ok;
    }
    if (!strcmp(field[0], "30") && count == 5) {
        Rates rates;
        COPY(rates.contract, field[1]);
        if ((ok = number(field[2], &rates.intermonth) && number(field[3], &rates.prompt) && number(field[4], &rates.strategy)))
            *PUSH(g_rates, g_ratesCount) = rates;
        return ok;
    }
    if (!strcmp(field[0], "40") && count == 4) {
        Spread spread;
        COPY(spread.contractA, field[1]);
        COPY(spread.contractB, field[2]);
        if ((ok = number(field[3], &spread.rate)))
            *PUSH(g_spreads, g_spreadCount) = spread;
        return ok;
    }
    return 0;
}

/* The series a position is held in: exact strike, else with nearest the same expiry's nearest. */
static int find_series(const Position *position, int nearest)
{
    int i, best = -1;
    double bestDistance = 0;

    for (i = 0; i < g_seriesCount; i++) {
        double distance = fabs(g_series[i].strike - position->strike);
        if (strcmp(g_series[i].contract, position->contract) || strcmp(g_series[i].expiry, position->expiry))
            continue;
        if (same_strike(g_series[i].strike, position->strike))
            return i;
        if (nearest && (best < 0 || distance < bestDistance)) {
            best = i;
            bestDistance = distance;
        }
    }
    return best;
}

static FILE *open_input(const char *file, long *size)
{
    char path[4096];
    FILE *input = fopen(local_path(path, sizeof path, file), "r");
    if (input) {
        fseek(input, 0, SEEK_END);
        *size = ftell(input);
        rewind(input);
    }
    return input;
}

static int load_parameters(const char *file)
{
    int seriesBefore = g_seriesCount, ratesBefore = g_ratesCount, spreadsBefore = g_spreadCount;
    int lineNumber = 0, lastPercent = -1, result = ICE_OK, count;
    long size;
    char line[8192], *field[32];
    FILE *input = open_input(file, &size);

    if (!input)
        return fail(ICE_ERR_FILE, "Cannot open risk parameter file %s", file);

    while (result == ICE_OK && fgets(line, sizeof line, input)) {
        lineNumber++;
        if (progress((int)(ftell(input) / 1024), (int)(size / 1024), &lastPercent)) {
            result = fail(ICE_ERR_STOPPED, "Processing stopped by user");
            break;
        }
        count = split(line, field, 32);
        if (lineNumber == 1) {
            if (count > 2)
                COPY(g_businessDate, field[2]);
            continue;
        }
        if (count == 1 && !*field[0])
            continue;
        if (!parse_parameter(field, count) && warn("Line %d of %s cannot be read and is skipped", lineNumber, file))
            result = fail(ICE_ERR_THRESHOLD, "Warning threshold exceeded (%d warnings)", g_warningCount);
    }
    fclose(input);

    if (result != ICE_OK) {
        g_seriesCount = seriesBefore;
        g_ratesCount = ratesBefore;
        g_spreadCount = spreadsBefore;
        return result;
    }

    g_parametersLoaded = 1;
    info("Loaded risk parameter file %s: %d series, %d combined contract rates, %d intercontract spreads",
         file, g_seriesCount - seriesBefore, g_ratesCount - ratesBefore, g_spreadCount - spreadsBefore);
    return g_callWarnings ? ICE_WARNINGS : ICE_OK;
}

static int load_positions(const char *file, int ignoreMissingStrikes, int deltaSplitAllocation, int resultsByPositionFile)
{
    int lineNumber = 0, lastPercent = -1, result = ICE_OK, count;
    long size;
    char line[8192], *field[32];
    PositionSet set = { NULL, 0, deltaSplitAllocation, resultsByPositionFile };
    FILE *input = open_input(file, &size);

    if (!input)
        return fail(ICE_ERR_FILE, "Cannot open position file %s", file);

    while (result == ICE_OK && fgets(line, sizeof line, input)) {
        Position position;
        lineNumber++;
        if (progress((int)(ftell(input) / 1024), (int)(size / 1024), &lastPercent)) {
            result = fail(ICE_ERR_STOPPED, "Processing stopped by user");
            break;
        }
        count = split(line, field, 32);
        if (lineNumber == 1 || (count == 1 && !*field[0]))
            continue;
        if (!strcmp(field[0], "20") && count == 6 && number(field[4], &position.strike) && number(field[5], &position.quantity)) {
            COPY(position.account, field[1]);
            COPY(position.contract, field[2]);
            COPY(position.expiry, field[3]);
            *PUSH(set.positions, set.count) = position;
            if (ignoreMissingStrikes || find_series(&position, 0) >= 0)
                continue;
            if (warn("No series for position in %s: account %s, contract %s, expiry %s, strike %g",
                     file, position.account, position.contract, position.expiry, position.strike))
                result = fail(ICE_ERR_THRESHOLD, "Warning threshold exceeded (%d warnings)", g_warningCount);
        } else if (warn("Line %d of %s cannot be read and is skipped", lineNumber, file)) {
            result = fail(ICE_ERR_THRESHOLD, "Warning threshold exceeded (%d warnings)", g_warningCount);
        }
    }
    fclose(input);

    if (result != ICE_OK) {
        free(set.positions);
        return result;
    }

    *PUSH(g_sets, g_setCount) = set;
    info("Loaded position file %s: %d positions", file, set.count);
    return g_callWarnings ? ICE_WARNINGS : ICE_OK;
}

static int compare_holdings(const void *left, const void *right)
{
    const Holding *a = left, *b = right;
    const Series *x = &g_series[a->series], *y = &g_series[b->series];
    int order = strcmp(a->account, b->account);
    if (!order)
        order = strcmp(x->contract, y->contract);
    if (!order)
        order = strcmp(x->expiry, y->expiry);
    if (!order)
        order = (x->strike > y->strike) - (x->strike < y->strike);
    return order;
}

static void xml_text(FILE *output, const char *text)
{
    for (; *text; text++) {
        switch (*text) {
        case '&': fputs("&amp;", output); break;
        case '<': fputs("&lt;", output); break;
        case '>': fputs("&gt;", output); break;
        case '"': fputs("&quot;", output); break;
        default: fputc(*text, output);
        }
    }
}

static void xml_attribute(FILE *output, const char *name, const char *value)
{
    fprintf(output, " %s=\"", name);
    xml_text(output, value);
    fputc('"', output);
}

static void value_losses(FILE *output, const double *valueLoss, const char *indent)
{
    int s;
    for (s = 0; s < SCENARIOS; s++)
        fprintf(output, "%s<valueLoss scenario=\"%d\" value=\"%.2f\"/>\n", indent, s + 1, valueLoss[s] + 0.0);
}

/*
 * Walks a contract's expiries in ascending order: its delta, lots and the spread lots between
 * expiries. Writes an expiryGroup element for each when output is given.
 */
static void expiry_groups(const Holding *holdings, ContractResult *result, FILE *output)
{
    int i = result->first, j;
    double longDeltas = 0, shortDeltas = 0;

    result->delta = result->longLots = result->shortLots = 0;
    while (i <= result->last) {
        double delta = 0, longLots = 0, shortLots = 0;
        const char *expiry = g_series[holdings[i].series].expiry;
        for (j = i; j <= result->last && !strcmp(g_series[holdings[j].series].expiry, expiry); j++) {
            delta += holdings[j].quantity * g_series[holdings[j].series].delta;
            if (holdings[j].quantity > 0)
                longLots += holdings[j].quantity;
            else
                shortLots -= holdings[j].quantity;
        }
        if (i == result->first)
            result->earliestDelta = delta;
        if (delta > 0)
            longDeltas += delta;
        else
            shortDeltas -= delta;
        result->delta += delta;
        result->longLots += longLots;
        result->shortLots += shortLots;
        if (output) {
            fputs("      <expiryGroup", output);
            xml_attribute(output, "expiry", expiry);
            fprintf(output, " delta=\"%.2f\" longLots=\"%.2f\" shortLots=\"%.2f\"/>\n", delta + 0.0, longLots, shortLots);
        }
        i = j;
    }
    result->spreadLots = fmin(longDeltas, shortDeltas);
}

static void compute_contract(const Holding *holdings, ContractResult *result)
{
    int i, s;
    Rates rates = { "", 0, 0, 0 };

    for (i = 0; i < g_ratesCount; i++)
        if (!strcmp(g_rates[i].contract, result->contract))
            rates = g_rates[i];

    memset(result->valueLoss, 0, sizeof result->valueLoss);
    for (i = result->first; i <= result->last; i++)
        for (s = 0; s < SCENARIOS; s++)
            result->valueLoss[s] += holdings[i].quantity * g_series[holdings[i].series].loss[s];

    result->scenario = 1;
    for (s = 1; s < SCENARIOS; s++)
        if (result->valueLoss[s] > result->valueLoss[result->scenario - 1])
            result->scenario = s + 1;
    result->scanningRisk = fmax(result->valueLoss[result->scenario - 1], 0);

    expiry_groups(holdings, result, NULL);
    result->intermonthCharge = rates.intermonth * result->spreadLots;
    result->promptDateCharge = rates.prompt * fabs(result->earliestDelta);
    result->strategyCharge = rates.strategy * fmin(result->longLots, result->shortLots);
    result->margin = result->scanningRisk + result->intermonthCharge + result->promptDateCharge + result->strategyCharge;
}

static void write_contract(FILE *output, const Holding *holdings, ContractResult *result, int outputDetail)
{
    int i;

    fputs("    <combinedContract", output);
    xml_attribute(output, "contract", result->contract);
    fprintf(output, " margin=\"%.2f\" scanningRisk=\"%.2f\" scenario=\"%d\" intermonthCharge=\"%.2f\" spreadLots=\"%.2f\""
            " promptDateCharge=\"%.2f\" strategyCharge=\"%.2f\" longLots=\"%.2f\" shortLots=\"%.2f\">\n",
            result->margin, result->scanningRisk, result->scenario, result->intermonthCharge, result->spreadLots,
            result->promptDateCharge, result->strategyCharge, result->longLots, result->shortLots);
    value_losses(output, result->valueLoss, "      ");
    expiry_groups(holdings, result, output);

    for (i = result->first; outputDetail && i <= result->last; i++) {
        const Series *series = &g_series[holdings[i].series];
        double valueLoss[SCENARIOS];
        int s;
        for (s = 0; s < SCENARIOS; s++)
            valueLoss[s] = holdings[i].quantity * series->loss[s];
        fputs("      <series", output);
        xml_attribute(output, "expiry", series->expiry);
        fprintf(output, " strike=\"%g\" quantity=\"%.2f\" delta=\"%.2f\">\n", series->strike, holdings[i].quantity, series->delta);
        value_losses(output, valueLoss, "        ");
        fputs("      </series>\n", output);
    }
    fputs("    </combinedContract>\n", output);
}

/* Writes one margin group: the holdings from first to last share its account. */
static void write_margin_group(FILE *output, const Holding *holdings, int first, int last, int outputDetail)
{
    ContractResult *contracts = calloc(last - first + 1, sizeof *contracts);
    int count = 0, i, j, k;
    double margin = 0, credit = 0;

    for (i = first; i <= last; i = contracts[count++].last + 1) {
        contracts[count].contract = g_series[holdings[i].series].contract;
        contracts[count].first = i;
        for (j = i; j <= last && !strcmp(g_series[holdings[j].series].contract, contracts[count].contract); j++)
            contracts[count].last = j;
        compute_contract(holdings, &contracts[count]);
        margin += contracts[count].margin;
    }

    /* Intercontract credits: spreads whose two contracts are held with opposite net deltas. */
    int *indexA = calloc(g_spreadCount + 1, sizeof *indexA), *indexB = calloc(g_spreadCount + 1, sizeof *indexB);
    for (k = 0; k < g_spreadCount; k++) {
        indexA[k] = indexB[k] = -1;
        for (i = 0; i < count; i++) {
            if (!strcmp(contracts[i].contract, g_spreads[k].contractA))
                indexA[k] = i;
            if (!strcmp(contracts[i].contract, g_spreads[k].contractB))
                indexB[k] = i;
        }
        if (indexA[k] >= 0 && indexB[k] >= 0 && contracts[indexA[k]].delta * contracts[indexB[k]].delta < 0)
            credit += g_spreads[k].rate * fmin(fabs(contracts[indexA[k]].delta), fabs(contracts[indexB[k]].delta));
        else
            indexA[k] = -1;
    }

    fputs("  <marginGroup", output);
    xml_attribute(output, "account", holdings[first].account);
    fprintf(output, " margin=\"%.2f\" credit=\"%.2f\">\n", fmax(margin - credit, 0), credit);
    for (i = 0; i < count; i++)
        write_contract(output, holdings, &contracts[i], outputDetail);
    for (k = 0; k < g_spreadCount; k++) {
        double deltaA, deltaB;
        if (indexA[k] < 0)
            continue;
        deltaA = contracts[indexA[k]].delta;
        deltaB = contracts[indexB[k]].delta;
        fputs("    <intercontractCredit", output);
        xml_attribute(output, "contractA", g_spreads[k].contractA);
        xml_attribute(output, "contractB", g_spreads[k].contractB);
        fprintf(output, " deltaA=\"%.2f\" deltaB=\"%.2f\" rate=\"%.2f\" credit=\"%.2f\"/>\n",
                deltaA, deltaB, g_spreads[k].rate, g_spreads[k].rate * fmin(fabs(deltaA), fabs(deltaB)));
    }
    fputs("  </marginGroup>\n", output);

    free(indexA);
    free(indexB);
    free(contracts);
}

/*
 * Each position finds its series; positions in the same account and series are netted. Each
 * allocated position gets a line in debug when it is given.
 */
static int allocate_positions(int findNearestStrike, FILE *debug, Holding **holdings, int *holdingCount)
{
    int total = 0, done = 0, lastPercent = -1, set, p, i;

    for (set = 0; set < g_setCount; set++)
        total += g_sets[set].count;

    for (set = 0; set < g_setCount; set++) {
        for (p = 0; p < g_sets[set].count; p++) {
            const Position *position = &g_sets[set].positions[p];
            int series = find_series(position, findNearestStrike);
            if (progress(++done, total, &lastPercent))
                return fail(ICE_ERR_STOPPED, "Processing stopped by user");
            if (series < 0) {
                if (warn("No series for position: account %s, contract %s, expiry %s, strike %g; it is left out",
                         position->account, position->contract, position->expiry, position->strike))
                    return fail(ICE_ERR_THRESHOLD, "Warning threshold exceeded (%d warnings)", g_warningCount);
                continue;
            }
            if (debug)
                fprintf(debug, "%s,%s,%s,%g,%g,%g\n", position->account, position->contract, position->expiry,
                        position->strike, g_series[series].strike, position->quantity);
            for (i = 0; i < *holdingCount; i++)
                if ((*holdings)[i].series == series && !strcmp((*holdings)[i].account, position->account))
                    break;
            if (i == *holdingCount) {
                Holding *holding = PUSH(*holdings, *holdingCount);
                holding->account = position->account;
                holding->series = series;
            }
            (*holdings)[i].quantity += position->quantity;
        }
    }
    return ICE_OK;
}

static int calculate_margins(const char *resultsFile, int outputDetail, int findNearestStrike,
                             const char *debugPositionsFile, int applyWFPRCap)
{
    char resultsPath[4096], temporaryPath[4096], debugPath[4096];
    Holding *holdings = NULL;
    int holdingCount = 0, groups = 0, result, i, first;
    FILE *output, *debug = NULL;

    if (!g_parametersLoaded)
        return fail(ICE_ERR_NOT_LOADED, "No risk parameters are loaded");
    if (!g_setCount)
        return fail(ICE_ERR_NOT_LOADED, "No positions are loaded");

    local_path(debugPath, sizeof debugPath, debugPositionsFile ? debugPositionsFile : "");
    if (*debugPath && !(debug = fopen(debugPath, "w")))
        return fail(ICE_ERR_FILE, "Cannot write allocated positions file %s", debugPositionsFile);

    result = allocate_positions(findNearestStrike, debug, &holdings, &holdingCount);
    if (debug)
        fclose(debug);
    if (result != ICE_OK) {
        free(holdings);
        return result;
    }
    qsort(holdings, holdingCount, sizeof *holdings, compare_holdings);

    local_path(resultsPath, sizeof resultsPath, resultsFile);
    strncat(resultsPath, ".xml", sizeof resultsPath - strlen(resultsPath) - 1);
    snprintf(temporaryPath, sizeof temporaryPath, "%s.tmp", resultsPath);
    if (!(output = fopen(temporaryPath, "w"))) {
        free(holdings);
        return fail(ICE_ERR_FILE, "Cannot write results file %s", resultsPath);
    }

    fputs("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<results", output);
    xml_attribute(output, "businessDate", g_businessDate);
    xml_attribute(output, "nearestStrike", findNearestStrike ? "true" : "false");
    xml_attribute(output, "deltaSplitAllocation", g_sets[g_setCount - 1].deltaSplit ? "true" : "false");
    xml_attribute(output, "resultsByPositionFile", g_sets[g_setCount - 1].byFile ? "true" : "false");
    xml_attribute(output, "wfprCap", applyWFPRCap ? "true" : "false");
    fputs(">\n", output);
    for (first = 0; first < holdingCount; first = i, groups++) {
        for (i = first; i < holdingCount && !strcmp(holdings[i].account, holdings[first].account); i++)
            ;
        write_margin_group(output, holdings, first, i - 1, outputDetail);
    }
    fputs("</results>\n", output);
    fclose(output);
    free(holdings);

    if (rename(temporaryPath, resultsPath) != 0)
        return fail(ICE_ERR_FILE, "Cannot write results file %s", resultsPath);

    info("Margins calculated for %d margin groups into %s", groups, resultsPath);
    return g_callWarnings ? ICE_WARNINGS : ICE_OK;
}

/*
 * Starts a call that reads or writes files: its warnings are counted from 0, and numbers are read
 * and written with a '.' whatever the process's locale. Returns the locale to restore.
 */
static locale_t begin_call(void)
{
    static locale_t numbers;
    if (!numbers)
        numbers = newlocale(LC_NUMERIC_MASK, "C", (locale_t)0);
    g_callWarnings = 0;
    return uselocale(numbers);
}

int ICE_ResetWarningCount(void)
{
    g_warningCount = 0;
    return ICE_OK;
}

int ICE_LoadParameters(const char *parameterFile, int lazyLoad)
{
    locale_t previous = begin_call();
    int result = load_parameters(parameterFile);
    (void)lazyLoad;
    uselocale(previous);
    return result;
}

int ICE_UnloadParameters(void)
{
    g_callWarnings = 0;
    free(g_series);
    free(g_rates);
    free(g_spreads);
    g_series = NULL;
    g_rates = NULL;
    g_spreads = NULL;
    g_seriesCount = g_ratesCount = g_spreadCount = g_parametersLoaded = 0;
    g_businessDate[0] = '\0';
    info("Risk parameters unloaded");
    return ICE_OK;
}

int ICE_LoadPositions(const char *positionsFile, int ignoreMissingStrikes, int deltaSplitAllocation, int resultsByPositionFile)
{
    locale_t previous = begin_call();
    int result = load_positions(positionsFile, ignoreMissingStrikes, deltaSplitAllocation, resultsByPositionFile);
    uselocale(previous);
    return result;
}

int ICE_UnloadPositions(void)
{
    g_callWarnings = 0;
    if (!g_setCount)
        return fail(ICE_ERR_NOT_LOADED, "No position set is loaded");
    free(g_sets[--g_setCount].positions);
    info("Position set %d released", g_setCount + 1);
    return ICE_OK;
}

int ICE_CalculateMargins(const char *resultsFile, int outputDetail, int findNearestStrike,
                         const char *debugPositionsFile, int applyWFPRCap, int threadCount)
{
    locale_t previous = begin_call();
    int result = calculate_margins(resultsFile, outputDetail, findNearestStrike, debugPositionsFile, applyWFPRCap);
    (void)threadCount;
    uselocale(previous);
    return result;
}

int ICE_OpenLogFile(const char *logFile)
{
    local_path(g_logPath, sizeof g_logPath - 4, logFile);
    strcat(g_logPath, ".xml");
    return ICE_OK;
}

/* Writes every message logged since the program started. */
int ICE_CloseLogFile(void)
{
    int i;
    FILE *output;

    if (!*g_logPath || !(output = fopen(g_logPath, "w")))
        return ICE_ERR_FILE;
    fputs("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<?xml-stylesheet type=\"text/xsl\" href=\"log.xslt\"?>\n<log>\n", output);
    for (i = 0; i < g_entryCount; i++) {
        fprintf(output, "  <entry time=\"%s\" severity=\"%s\">", g_entries[i].time, g_entries[i].severity);
        xml_text(output, g_entries[i].text);
        fputs("</entry>\n", output);
    }
    fputs("</log>\n", output);
    fclose(output);
    g_logPath[0] = '\0';
    return ICE_OK;
}

const char *ICE_GetLastLogMessage(int positionSetId)
{
    (void)positionSetId;
    return g_lastMessage >= 0 ? g_entries[g_lastMessage].text : "";
}

void ICE_SetWarningThreshold(int warningThreshold)
{
    g_warningThreshold = warningThreshold;
    info("Warning threshold set to %d", warningThreshold);
}

const char *ICE_GetVersionString(void)
{
    return "SysaRex stand-in 1.0";
}

void ICE_RegisterProgressCallback(ProgressCallback progressCallback)
{
    g_progress = progressCallback;
}
