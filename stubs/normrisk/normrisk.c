/*
 * Stands in for normrisk.dll, the native risk-assessment library (NormRisk) that NormiCaller
 * (062_NormiCaller, class Normrisk.NormriskIF) calls through P/Invoke: nr_start_argfile, nr_start_args,
 * nrxml_request, nrxml_request_free_result, nr_stop. Under Mono on Linux NormiCaller.exe.config maps
 * "normrisk.dll" to this library (libnormrisk.so).
 *
 * Start: nr_start_args takes the start arguments, nr_start_argfile reads them from a file, one per line
 * (empty lines and lines starting with '#' are skipped; a missing file means no arguments). Arguments:
 * "stichtag=YYYY-MM-DD" (date the age is reckoned at when the request carries no proposal date; default
 * today) and "version=TEXT" (database version written into the answer). A successful start returns 1000,
 * an unknown argument 1001. An answer that reports a failure carries ErrCode/ErrText on its root element:
 * 2001 request not readable, 2002 library not started, 2003 request class not served here.
 *
 * Request (namespace http://www.munichre.com/normrisk/request, as 021 BT_KrankenBasis and 014
 * BT_BLAntragKranken build it): Request/Proposal/Data N="antrag"/Object holds, in this order of use:
 *   the first Data with a Date: the proposal date;
 *   Data N="personen"/Set/Object I=p: geburtsdatum (Date, YYYY-MM-DD or DD.MM.YYYY), vorname, name (Text);
 *   Data N="vps"/Set/Object I=v, the insured persons: dlgPersonObject (Ref ending in D N="personen" I=p),
 *   tarife (Set of Object Name=tariff I=t), koerpergroesse or frage_00a (Number, cm), gewicht or frage_00b
 *   (Number, kg), diagnosen (Set of Object Name=diagnosis, at any depth below the insured person).
 * Every Object with a dlgPersonObject is assessed; a request without one assesses each "personen" Object.
 * Only the classes TestMedicalCondition and DemoResult (or none) are assessments.
 *
 * Rules per insured person:
 *   age in full years at the proposal date: over 65 decline; 56-65 loading 20 %; 46-55 loading 10 %;
 *     no birth date: check.
 *   BMI = kg / m^2: under 17.5 loading 15 %; 30 to under 35 loading 25 %; 35 to under 40 loading 50 %;
 *     40 or more decline; height or weight missing: check.
 *   diagnoses (keyword, case-insensitive): krebs, tumor, karzinom, hiv, aids, herzinfarkt, schlaganfall,
 *     niereninsuffizienz decline; diabetes loading 40 %; asthma loading 30 %; hypertonie, bluthochdruck
 *     loading 20 %; bandscheibe, wirbels, rücken exclusion (spine); knie, meniskus exclusion (knee);
 *     allergie, heuschnupfen clause; any other diagnosis: check.
 *   Loadings add up; more than 100 % in total is a decline.
 * Weights (as 014 BT_BLAntragKranken reads MaxCategory.Weight): 100 decline; 80 loading together with a
 * clause or exclusion; 70 exclusion; 40 clause; 20 loading; 10 check; 0 accepted. Every tariff of the
 * person gets the person's result; the assessment's MaxCategory is the highest weight of all persons.
 *
 * Answer (namespace http://www.munichre.com/normrisk/result): Result/DialogForm with Datenbankversion and
 * Fields holding two FieldTextDisplay: "Prüfergebnis (Text)" (tab+newline, then one line per person) and
 * "Assessment (XML)" whose Text is the Assessment document, both as CDATA: NormiCaller and its callers
 * join and split answers at ';', so the answer carries no ';' of its own (reasons are joined by " / ").
 * The Assessment: ResultSet Type="IP" per person (Addr antrag/vps,
 * MaxCategory) with a ResultSet Type="Products" holding one ResultSet per tariff (Addr .../tarife,
 * MaxCategory, Items with ResultLoading Type="Total" = percent and ResultClause texts).
 */
#include <ctype.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define NR_OK 1000
typedef struct node { char *name, *text; char *att[32]; int natt; struct node *child, *last, *next; } node;
typedef struct { char *s; size_t n, cap; } sbuf;

static int started;
static char stichtag[11], version[128] = "NormRisk-Stand-in 1.0", errbuf[256];

/* ---------- string buffer ---------- */
static void sb_add(sbuf *b, const char *s, size_t n)
{
    if (b->n + n + 1 > b->cap) { b->cap = (b->n + n + 1) * 2; b->s = realloc(b->s, b->cap); }
    memcpy(b->s + b->n, s, n); b->n += n; b->s[b->n] = 0;
}
static void sb_printf(sbuf *b, const char *fmt, ...)
{
    char tmp[1024]; va_list ap; va_start(ap, fmt);
    int n = vsnprintf(tmp, sizeof tmp, fmt, ap); va_end(ap);
    sb_add(b, tmp, n < (int)sizeof tmp ? (size_t)n : sizeof tmp - 1);
}
#define SA(b, s) sb_add(b, s, strlen(s))
static void sb_esc(sbuf *b, const char *s)
{
    for (; s && *s; s++) {
        const char *e = *s == '<' ? "&lt;" : *s == '>' ? "&gt;" : *s == '&' ? "&amp;" : *s == '"' ? "&quot;" : NULL;
        if (e) sb_add(b, e, strlen(e)); else sb_add(b, s, 1);
    }
}

/* ---------- minimal XML reader (elements, attributes, text; prefixes dropped) ---------- */
static void decode_into(sbuf *b, const char *s, size_t n)
{
    for (size_t i = 0; i < n; i++) {
        if (s[i] != '&') { sb_add(b, s + i, 1); continue; }
        const char *semi = memchr(s + i, ';', n - i);
        if (!semi) { sb_add(b, s + i, 1); continue; }
        size_t len = semi - (s + i); unsigned long c = 0;
        if (!strncmp(s + i, "&lt;", 4)) c = '<'; else if (!strncmp(s + i, "&gt;", 4)) c = '>';
        else if (!strncmp(s + i, "&amp;", 5)) c = '&'; else if (!strncmp(s + i, "&quot;", 6)) c = '"';
        else if (!strncmp(s + i, "&apos;", 6)) c = '\'';
        else if (s[i + 1] == '#') c = s[i + 2] == 'x' ? strtoul(s + i + 3, NULL, 16) : strtoul(s + i + 2, NULL, 10);
        char u[4]; int k = 0;
        if (c < 0x80) u[k++] = (char)c;
        else if (c < 0x800) { u[k++] = 0xC0 | (c >> 6); u[k++] = 0x80 | (c & 0x3F); }
        else { u[k++] = 0xE0 | (c >> 12); u[k++] = 0x80 | ((c >> 6) & 0x3F); u[k++] = 0x80 | (c & 0x3F); }
        sb_add(b, u, k); i += len;
    }
}
static char *dup_decoded(const char *s, size_t n) { sbuf b = {0}; SA(&b, ""); decode_into(&b, s, n); return b.s; }
static const char *skip_ws(const char *p) { while (*p && isspace((unsigned char)*p)) p++; return p; }
static char *read_name(const char **pp)
{
    const char *p = *pp, *s = p, *colon = NULL;
    while (*p && !isspace((unsigned char)*p) && *p != '/' && *p != '>' && *p != '=') { if (*p == ':') colon = p; p++; }
    *pp = p; if (colon) s = colon + 1;
    return dup_decoded(s, p - s);
}
static void free_node(node *n)
{
    while (n) {
        node *nx = n->next;
        free_node(n->child); free(n->name); free(n->text);
        for (int i = 0; i < n->natt; i++) free(n->att[i]);
        free(n); n = nx;
    }
}
static node *parse_element(const char **pp)
{
    const char *p = *pp + 1; node *n = calloc(1, sizeof *n); sbuf text = {0};
    n->name = read_name(&p);
    for (;;) {
        p = skip_ws(p);
        if (*p == '/' && p[1] == '>') { *pp = p + 2; n->text = dup_decoded("", 0); return n; }
        if (*p == '>') { p++; break; }
        if (!*p || n->natt >= 32) goto fail;
        char *an = read_name(&p); p = skip_ws(p);
        if (*p != '=') { free(an); goto fail; }
        p = skip_ws(p + 1); char q = *p;
        if (q != '"' && q != '\'') { free(an); goto fail; }
        const char *v = ++p; while (*p && *p != q) p++;
        if (!*p) { free(an); goto fail; }
        n->att[n->natt++] = an; n->att[n->natt++] = dup_decoded(v, p - v); p++;
    }
    SA(&text, "");
    for (;;) {
        if (!*p) goto fail;
        if (!strncmp(p, "</", 2)) { p = strchr(p, '>'); if (!p) goto fail; *pp = p + 1; n->text = text.s; return n; }
        if (!strncmp(p, "<!--", 4)) { p = strstr(p, "-->"); if (!p) goto fail; p += 3; continue; }
        if (!strncmp(p, "<![CDATA[", 9)) { const char *e = strstr(p, "]]>"); if (!e) goto fail; sb_add(&text, p + 9, e - p - 9); p = e + 3; continue; }
        if (*p == '<') { node *c = parse_element(&p); if (!c) goto fail;
            if (n->last) n->last->next = c; else n->child = c; n->last = c; continue; }
        const char *s = p; while (*p && *p != '<') p++;
        decode_into(&text, s, p - s);
    }
fail:
    free(text.s); free_node(n); return NULL;
}
static node *parse_doc(const char *p)
{
    if (!strncmp(p, "\xEF\xBB\xBF", 3)) p += 3;
    for (;;) {
        p = skip_ws(p);
        if (!strncmp(p, "<?", 2) || !strncmp(p, "<!", 2)) { p = strchr(p, '>'); if (!p) return NULL; p++; continue; }
        return *p == '<' ? parse_element(&p) : NULL;
    }
}

/* ---------- access to the request tree ---------- */
static const char *attr(const node *n, const char *a)
{ for (int i = 0; n && i < n->natt; i += 2) if (!strcmp(n->att[i], a)) return n->att[i + 1]; return NULL; }
static node *child(const node *n, const char *name, const char *N)
{
    for (node *c = n ? n->child : NULL; c; c = c->next)
        if (!strcmp(c->name, name) && (!N || (attr(c, "N") && !strcmp(attr(c, "N"), N)))) return c;
    return NULL;
}
/* Value of a Data element: the text of its Date, Text or Number element. */
static const char *data_value(const node *d)
{
    node *v;
    if ((v = child(d, "Date", NULL)) || (v = child(d, "Text", NULL)) || (v = child(d, "Number", NULL))) return *v->text ? v->text : NULL;
    return NULL;
}
/* Objects of a Data element (its Set, or a single Object). */
static node *data_objects(const node *d)
{
    node *s = child(d, "Set", NULL);
    return s ? s->child : child(d, "Object", NULL);
}
static const char *value(const node *obj, const char *name) { return data_value(child(obj, "Data", name)); }
static node *objects(const node *obj, const char *name) { return data_objects(child(obj, "Data", name)); }
static const char *value2(const node *v, const node *p, const char *a, const char *b)
{
    const char *s = value(v, a); if (!s) s = value(v, b); if (!s) s = value(p, a); if (!s) s = value(p, b);
    return s;
}
static void find_insured(node *n, node **out, int *cnt)
{
    for (node *c = n->child; c; c = c->next) {
        if (!strcmp(c->name, "Object") && child(c, "Data", "dlgPersonObject") && *cnt < 64) out[(*cnt)++] = c;
        find_insured(c, out, cnt);
    }
}
static int parse_date(const char *s, int *y, int *m, int *d)
{
    if (!s) return 0;
    if (sscanf(s, "%4d-%2d-%2d", y, m, d) == 3) return 1;
    return sscanf(s, "%2d.%2d.%4d", d, m, y) == 3;
}
static double number(const char *s)
{
    char t[64]; if (!s) return 0; snprintf(t, sizeof t, "%s", s);
    for (char *c = t; *c; c++) if (*c == ',') *c = '.';
    return strtod(t, NULL);
}

/* ---------- assessment ---------- */
typedef struct { int decline, check, clause, exclusion, loading; sbuf reasons, clauses; } finding;

static void reason(finding *f, const char *fmt, ...)
{
    char tmp[512]; va_list ap; va_start(ap, fmt); vsnprintf(tmp, sizeof tmp, fmt, ap); va_end(ap);
    if (f->reasons.n) SA(&f->reasons, " / ");
    SA(&f->reasons, tmp);
}

static void assess_diagnosis(finding *f, const char *diag)
{
    static const struct { const char *key; int kind, pct; const char *text; } rules[] = {
        {"krebs",1,0,0},{"tumor",1,0,0},{"karzinom",1,0,0},{"hiv",1,0,0},{"aids",1,0,0},{"herzinfarkt",1,0,0},
        {"schlaganfall",1,0,0},{"niereninsuffizienz",1,0,0},{"diabetes",2,40,0},{"asthma",2,30,0},
        {"hypertonie",2,20,0},{"bluthochdruck",2,20,0},{"bandscheibe",3,0,"Wirbelsäule"},{"wirbels",3,0,"Wirbelsäule"},
        {"rücken",3,0,"Wirbelsäule"},{"knie",3,0,"Kniegelenk"},{"meniskus",3,0,"Kniegelenk"},
        {"allergie",4,0,"Allergien"},{"heuschnupfen",4,0,"Allergien"}};
    char low[256]; size_t i;
    for (i = 0; diag[i] && i < sizeof low - 1; i++) low[i] = tolower((unsigned char)diag[i]);
    low[i] = 0;
    for (i = 0; i < sizeof rules / sizeof rules[0]; i++) {
        if (!strstr(low, rules[i].key)) continue;
        if (rules[i].kind == 1) { f->decline = 1; reason(f, "Ablehnung wegen %s", diag); }
        else if (rules[i].kind == 2) { f->loading += rules[i].pct; reason(f, "Zuschlag %d %% wegen %s", rules[i].pct, diag); }
        else {
            if (rules[i].kind == 3) f->exclusion = 1; else f->clause = 1;
            const char *t = rules[i].kind == 3 ? "Leistungsausschluss %s" : "Klausel %s";
            if (f->clauses.n) sb_add(&f->clauses, "\n", 1);
            sb_printf(&f->clauses, t, rules[i].text);
            reason(f, rules[i].kind == 3 ? "Leistungsausschluss wegen %s" : "Klausel wegen %s", diag);
        }
        return;
    }
    f->check = 1; reason(f, "Diagnose %s bitte prüfen", diag);
}
static void collect_diagnoses(finding *f, const node *n)
{
    for (const node *c = n ? n->child : NULL; c; c = c->next) {
        if (!strcmp(c->name, "Data") && attr(c, "N") && !strcmp(attr(c, "N"), "diagnosen")) {
            const char *t = data_value(c);
            if (t) assess_diagnosis(f, t);
            for (node *o = data_objects(c); o; o = o->next)
                if (attr(o, "Name") && *attr(o, "Name")) assess_diagnosis(f, attr(o, "Name"));
        }
        collect_diagnoses(f, c);
    }
}
static int weight(const finding *f)
{
    if (f->decline || f->loading > 100) return 100;
    if (f->loading && (f->clause || f->exclusion)) return 80;
    return f->exclusion ? 70 : f->clause ? 40 : f->loading ? 20 : f->check ? 10 : 0;
}
static const char *category(int w)
{
    return w == 100 ? "Ablehnung" : w == 80 ? "Zuschlag und Klausel/Ausschluss" : w == 70 ? "Leistungsausschluss" : w == 40 ? "Klausel"
         : w == 20 ? "Zuschlag" : w == 10 ? "Prüfung erforderlich" : "Annahme";
}

/* Assesses insured object v (person data p), appends its ResultSet to a and its text line to t. */
static int assess_person(const node *v, const node *p, const char *refdate, sbuf *a, sbuf *t)
{
    finding f = {0}; int y, m, d, ry, rm, rd, age = -1;
    SA(&f.reasons, ""); SA(&f.clauses, "");
    if (parse_date(value2(v, p, "geburtsdatum", "geburtsdatum"), &y, &m, &d) && parse_date(refdate, &ry, &rm, &rd)) {
        age = ry - y - ((rm < m || (rm == m && rd < d)) ? 1 : 0);
        if (age > 65) { f.decline = 1; reason(&f, "Ablehnung wegen Eintrittsalter %d (über 65)", age); }
        else if (age > 55) { f.loading += 20; reason(&f, "Zuschlag 20 %% wegen Eintrittsalter %d", age); }
        else if (age > 45) { f.loading += 10; reason(&f, "Zuschlag 10 %% wegen Eintrittsalter %d", age); }
    } else { f.check = 1; reason(&f, "Geburtsdatum fehlt"); }
    double cm = number(value2(v, p, "koerpergroesse", "frage_00a")), kg = number(value2(v, p, "gewicht", "frage_00b")), bmi = 0;
    if (cm > 0 && kg > 0) {
        bmi = kg / ((cm / 100) * (cm / 100));
        if (bmi >= 40) { f.decline = 1; reason(&f, "Ablehnung wegen Körperbau (BMI %.1f)", bmi); }
        else if (bmi >= 35) { f.loading += 50; reason(&f, "Zuschlag 50 %% wegen Körperbau (BMI %.1f)", bmi); }
        else if (bmi >= 30) { f.loading += 25; reason(&f, "Zuschlag 25 %% wegen Körperbau (BMI %.1f)", bmi); }
        else if (bmi < 17.5) { f.loading += 15; reason(&f, "Zuschlag 15 %% wegen Körperbau (BMI %.1f)", bmi); }
    } else { f.check = 1; reason(&f, "Körpergröße oder Gewicht fehlt"); }
    collect_diagnoses(&f, v);
    if (p != v) collect_diagnoses(&f, p);
    if (f.loading > 100) reason(&f, "Ablehnung: Zuschläge zusammen %d %% (über 100 %%)", f.loading);

    int w = weight(&f); const char *vi = attr(v, "I") ? attr(v, "I") : "0";
    char who[300]; snprintf(who, sizeof who, "%s %s", value(p, "vorname") ? value(p, "vorname") : "", value(p, "name") ? value(p, "name") : "");
    SA(a, "<ResultSet Type=\"IP\"><Prompt>"); sb_esc(a, who);
    sb_printf(a, "</Prompt><Addr><A N=\"antrag\" /><A N=\"vps\" I=\"%s\" /></Addr><MaxCategory Weight=\"%d\">%s</MaxCategory>"
                 "<Items><ResultSet Type=\"Products\"><Items>", vi, w, category(w));
    for (node *o = objects(v, "tarife"); o; o = o->next) {
        const char *name = attr(o, "Name") ? attr(o, "Name") : "", *ti = attr(o, "I") ? attr(o, "I") : "0";
        SA(a, "<ResultSet Type=\"Product\"><Prompt>"); sb_esc(a, name);
        sb_printf(a, "</Prompt><Addr><A N=\"antrag\" /><A N=\"vps\" I=\"%s\" /><A N=\"tarife\" I=\"%s\" Name=\"", vi, ti);
        sb_esc(a, name); sb_printf(a, "\" /></Addr><MaxCategory Weight=\"%d\">%s</MaxCategory><Items>", w, category(w));
        if ((w == 20 || w == 80) && f.loading) sb_printf(a, "<ResultLoading Type=\"Total\">%d</ResultLoading>", f.loading);
        if (w >= 40 && w < 100 && f.clauses.n) { SA(a, "<ResultClause>"); sb_esc(a, f.clauses.s); SA(a, "</ResultClause>"); }
        SA(a, "</Items></ResultSet>");
    }
    SA(a, "</Items></ResultSet></Items></ResultSet>");
    sb_printf(t, "VP %s (%s): %s", vi, who, category(w));
    if (age >= 0) sb_printf(t, ", Alter %d", age);
    if (bmi > 0) sb_printf(t, ", BMI %.1f", bmi);
    if (f.loading && w != 100) sb_printf(t, ", Zuschlag %d %%", f.loading);
    if (f.reasons.n) sb_printf(t, " - %s", f.reasons.s);
    SA(t, "\n");
    free(f.reasons.s); free(f.clauses.s);
    return w;
}

static char *error_answer(int code, const char *text)
{
    sbuf b = {0};
    sb_printf(&b, "<?xml version=\"1.0\" encoding=\"utf-8\"?><Result xmlns=\"http://www.munichre.com/normrisk/result\" ErrCode=\"%d\" ErrText=\"", code);
    sb_esc(&b, text); SA(&b, "\" />");
    return b.s;
}

char *nrxml_request(const unsigned char *xml_in)
{
    if (!started) return error_answer(2002, "NormRisk ist nicht gestartet (nr_start_args/nr_start_argfile fehlt).");
    node *root = xml_in ? parse_doc((const char *)xml_in) : NULL;
    if (!root || strcmp(root->name, "Request")) { free_node(root); return error_answer(2001, "Die Anfrage ist kein lesbares NormRisk-Request-XML."); }
    const char *cls = attr(root, "Class");
    if (cls && strcmp(cls, "TestMedicalCondition") && strcmp(cls, "DemoResult")) {
        char m[300]; snprintf(m, sizeof m, "Die Anfrageklasse %s wird nicht bedient.", cls);
        free_node(root); return error_answer(2003, m);
    }
    node *antrag = child(child(child(root, "Proposal", NULL), "Data", "antrag"), "Object", NULL), *ins[64], *c;
    int n = 0, w = 0; char today[11];
    const char *refdate = NULL;
    for (c = antrag ? antrag->child : NULL; c && !refdate; c = c->next)
        if (!strcmp(c->name, "Data") && child(c, "Date", NULL) && *child(c, "Date", NULL)->text) refdate = child(c, "Date", NULL)->text;
    time_t now = time(NULL); strftime(today, sizeof today, "%Y-%m-%d", localtime(&now));
    if (!refdate) refdate = *stichtag ? stichtag : today;
    find_insured(root, ins, &n);
    sbuf a = {0}, t = {0};
    SA(&a, "<Assessment><Prompt>Risikoprüfung</Prompt><Items>");
    SA(&t, "\t\n");
    if (n) {
        for (int i = 0; i < n; i++) {
            node *ref = child(child(ins[i], "Data", "dlgPersonObject"), "Ref", NULL), *p = NULL;
            const char *pi = NULL;
            for (node *d = ref ? ref->child : NULL; d; d = d->next) if (attr(d, "N") && !strcmp(attr(d, "N"), "personen")) pi = attr(d, "I");
            for (node *o = objects(antrag, "personen"); o && pi; o = o->next) if (attr(o, "I") && !strcmp(attr(o, "I"), pi)) p = o;
            int wi = assess_person(ins[i], p ? p : ins[i], refdate, &a, &t); if (wi > w) w = wi;
        }
    } else {
        for (node *o = objects(antrag, "personen"); o; o = o->next) { int wi = assess_person(o, o, refdate, &a, &t); if (wi > w) w = wi; }
    }
    sb_printf(&a, "</Items><MaxCategory Weight=\"%d\">%s</MaxCategory></Assessment>", w, category(w));
    sbuf b = {0};
    SA(&b, "<?xml version=\"1.0\" encoding=\"utf-8\"?><Result xmlns=\"http://www.munichre.com/normrisk/result\" Class=\"");
    sb_esc(&b, cls ? cls : ""); SA(&b, "\"><DialogForm><Datenbankversion>"); sb_esc(&b, version);
    SA(&b, "</Datenbankversion><Fields><FieldTextDisplay><Prompt>Prüfergebnis (Text)</Prompt><Text><![CDATA["); SA(&b, t.s);
    SA(&b, "]]></Text></FieldTextDisplay><FieldTextDisplay><Prompt>Assessment (XML)</Prompt><Text><![CDATA["); SA(&b, a.s);
    SA(&b, "]]></Text></FieldTextDisplay></Fields></DialogForm></Result>");
    free(a.s); free(t.s); free_node(root);
    return b.s;
}

void nrxml_request_free_result(char *xml) { free(xml); }

int nr_start_args(int argc, char **argv, char **startErrorMsg)
{
    *stichtag = 0; errbuf[0] = 0; *startErrorMsg = errbuf;
    for (int i = 0; i < argc; i++) {
        if (!strncmp(argv[i], "stichtag=", 9) && strlen(argv[i]) == 19) strcpy(stichtag, argv[i] + 9);
        else if (!strncmp(argv[i], "version=", 8)) snprintf(version, sizeof version, "%s", argv[i] + 8);
        else { snprintf(errbuf, sizeof errbuf, "Unbekanntes Startargument: %s", argv[i]); return 1001; }
    }
    started = 1;
    return NR_OK;
}

int nr_start_argfile(const char *filename, char **startErrorMsg)
{
    char *args[64], line[512]; int n = 0, ret;
    FILE *f = filename ? fopen(filename, "r") : NULL;
    while (f && n < 64 && fgets(line, sizeof line, f)) {
        char *s = line, *e;
        while (isspace((unsigned char)*s)) s++;
        for (e = s + strlen(s); e > s && isspace((unsigned char)e[-1]); e--) ;
        *e = 0;
        if (*s && *s != '#') args[n++] = strdup(s);
    }
    if (f) fclose(f);
    ret = nr_start_args(n, args, startErrorMsg);
    while (n) free(args[--n]);
    return ret;
}

int nr_stop(void) { started = 0; return NR_OK; }
