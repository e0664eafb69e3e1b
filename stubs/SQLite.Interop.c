/* Stand-in for SQLite.Interop.dll, the native part of System.Data.SQLite 1.0.115.5, which is not available
   for this platform. It exports the hashed "SI..." entry points the managed assembly calls, over the system
   libsqlite3, and on open registers last_rows_affected(), CHARINDEX() and the table-valued function Split.
   Build: gcc -shared -fPIC -o SQLite.Interop.dll SQLite.Interop.c -lsqlite3 */
#include <sqlite3.h>
#include <stdint.h>
#include <string.h>

typedef sqlite3 D;
typedef sqlite3_stmt S;
typedef sqlite3_value V;
typedef sqlite3_context C;

static const void *L(const char *s, int *n) { *n = s ? (int)strlen(s) : 0; return s; }

static void last_rows_affected(C *c, int n, V **v) { sqlite3_result_int(c, sqlite3_changes(sqlite3_context_db_handle(c))); }

static void charindex(C *c, int n, V **v) {
  const char *a = (const char *)sqlite3_value_text(v[0]), *h = (const char *)sqlite3_value_text(v[1]);
  int i, s = n > 2 ? sqlite3_value_int(v[2]) - 1 : 0;
  size_t m;
  if (!a || !h) { sqlite3_result_null(c); return; }
  for (m = strlen(a), i = 0;; i++) {
    if (i >= s && !strncmp(h, a, m)) { sqlite3_result_int(c, i + 1); return; }
    if (!*h) break;
    do h++; while ((*h & 0xC0) == 0x80);
  }
  sqlite3_result_int(c, 0);
}

/* Split(S, Delimiter): eponymous table-valued function, one row per piece of S, in column "value". */
typedef struct { sqlite3_vtab_cursor base; char *s, *d; const char *p, *e; sqlite3_int64 row; } SplitCur;

static int spConnect(D *db, void *aux, int argc, const char *const *argv, sqlite3_vtab **pp, char **err) {
  int rc = sqlite3_declare_vtab(db, "CREATE TABLE x(value TEXT, S HIDDEN, Delimiter HIDDEN)");
  if (rc == SQLITE_OK && !(*pp = sqlite3_malloc(sizeof **pp))) return SQLITE_NOMEM;
  if (rc == SQLITE_OK) memset(*pp, 0, sizeof **pp);
  return rc;
}
static int spDisconnect(sqlite3_vtab *t) { sqlite3_free(t); return SQLITE_OK; }
static int spBestIndex(sqlite3_vtab *t, sqlite3_index_info *ii) {
  int i, k[3] = { -1, -1, -1 };
  for (i = 0; i < ii->nConstraint; i++) {
    const struct sqlite3_index_constraint *c = &ii->aConstraint[i];
    if (c->iColumn < 1 || c->op != SQLITE_INDEX_CONSTRAINT_EQ) continue;
    if (!c->usable) return SQLITE_CONSTRAINT;
    k[c->iColumn] = i;
  }
  if (k[1] < 0) return SQLITE_CONSTRAINT;
  for (i = 1; i < 3 && k[i] >= 0; i++) ii->aConstraintUsage[k[i]].argvIndex = i, ii->aConstraintUsage[k[i]].omit = 1;
  ii->estimatedCost = 10;
  return SQLITE_OK;
}
static int spOpen(sqlite3_vtab *t, sqlite3_vtab_cursor **pc) {
  if (!(*pc = sqlite3_malloc(sizeof(SplitCur)))) return SQLITE_NOMEM;
  memset(*pc, 0, sizeof(SplitCur));
  return SQLITE_OK;
}
static int spClose(sqlite3_vtab_cursor *cur) {
  SplitCur *c = (SplitCur *)cur;
  sqlite3_free(c->s); sqlite3_free(c->d); sqlite3_free(c);
  return SQLITE_OK;
}
static void spFind(SplitCur *c) { const char *x = *c->d ? strstr(c->p, c->d) : 0; c->e = x ? x : c->p + strlen(c->p); }
static int spFilter(sqlite3_vtab_cursor *cur, int idx, const char *is, int argc, V **argv) {
  SplitCur *c = (SplitCur *)cur;
  const unsigned char *s = sqlite3_value_text(argv[0]), *d = argc > 1 ? sqlite3_value_text(argv[1]) : (const unsigned char *)",";
  sqlite3_free(c->s); sqlite3_free(c->d);
  c->s = s ? sqlite3_mprintf("%s", s) : 0; c->d = sqlite3_mprintf("%s", d ? (const char *)d : "");
  c->row = 1; c->p = c->s;
  if (c->p && c->d) spFind(c);
  return c->d ? SQLITE_OK : SQLITE_NOMEM;
}
static int spNext(sqlite3_vtab_cursor *cur) {
  SplitCur *c = (SplitCur *)cur;
  if (*c->e) c->p = c->e + strlen(c->d), c->row++, spFind(c); else c->p = 0;
  return SQLITE_OK;
}
static int spEof(sqlite3_vtab_cursor *cur) { return !((SplitCur *)cur)->p; }
static int spColumn(sqlite3_vtab_cursor *cur, C *ctx, int i) {
  SplitCur *c = (SplitCur *)cur;
  if (i == 0) sqlite3_result_text(ctx, c->p, (int)(c->e - c->p), SQLITE_TRANSIENT);
  else sqlite3_result_text(ctx, i == 1 ? c->s : c->d, -1, SQLITE_TRANSIENT);
  return SQLITE_OK;
}
static int spRowid(sqlite3_vtab_cursor *cur, sqlite3_int64 *r) { *r = ((SplitCur *)cur)->row; return SQLITE_OK; }
static sqlite3_module splitModule = { 0, 0, spConnect, spBestIndex, spDisconnect, 0, spOpen, spClose,
                                      spFilter, spNext, spEof, spColumn, spRowid };

/* open / close / prepare / step */
int SIfcfad09d1b0a60ec(const char *file, const char *vfs, int flags, int extFuncs, D **db) {
  int rc = sqlite3_open_v2(file, db, flags, vfs);
  if (rc == SQLITE_OK && extFuncs) {
    sqlite3_create_function(*db, "last_rows_affected", 0, SQLITE_UTF8, 0, last_rows_affected, 0, 0);
    sqlite3_create_function(*db, "charindex", 2, SQLITE_UTF8 | SQLITE_DETERMINISTIC, 0, charindex, 0, 0);
    sqlite3_create_function(*db, "charindex", 3, SQLITE_UTF8 | SQLITE_DETERMINISTIC, 0, charindex, 0, 0);
    sqlite3_create_module(*db, "Split", &splitModule, 0);
  }
  return rc;
}
/* a connection closed inside a transaction (EF closes before it rolls back) must not keep its write lock */
int SIa1d7e21a548b910c(D *db) {
  if (db && !sqlite3_get_autocommit(db)) {
    for (S *s = sqlite3_next_stmt(db, 0); s; s = sqlite3_next_stmt(db, s)) sqlite3_reset(s);
    sqlite3_exec(db, "ROLLBACK", 0, 0, 0);
  }
  return sqlite3_close_v2(db);
}
int SIdca7c218fe9393fb(D *db, const char *sql, int n, S **st, const char **tail, int *len) {
  int rc = sqlite3_prepare_v2(db, sql, n, st, tail);
  L(*tail, len);
  return rc;
}
int SI9c6d7cd7b7d38055(S *s) { return sqlite3_step(s); }
int SI7a4943591207dd14(S *s) { return sqlite3_reset(s); }
int SIdbbe1b52f304f379(S *s) { return sqlite3_finalize(s); }

/* connection state and errors */
const void *SI9bf461db9bf83c22(D *db, int *n) { return L(sqlite3_errmsg(db), n); }
const char *SIdfd4d81e1791b463(int rc) { return sqlite3_errstr(rc); }
int SI45d842f2d2322061(D *db) { return sqlite3_errcode(db); }
int SI03ee1370ff2172fd(D *db) { return sqlite3_extended_errcode(db); }
int SI07646c0ac405baf1(D *db, int on) { return sqlite3_extended_result_codes(db, on); }
int SIf216ef3874529d42(D *db) { return sqlite3_changes(db); }
int SI6e6c544c028b2de9(D *db) { return sqlite3_changes(db); }
sqlite3_int64 SI3f596ca698b243fc(D *db) { return sqlite3_last_insert_rowid(db); }
int SI8e33e5864c547f3f(D *db, int ms) { return sqlite3_busy_timeout(db, ms); }
int SI3d45b939740dff51(D *db) { return sqlite3_get_autocommit(db); }
D *SI7f41c842e0d89557(S *s) { return sqlite3_db_handle(s); }
int SIb4089165600bb7f5(S *s) { return sqlite3_stmt_readonly(s); }
void SIfc350ae509dc2b53(void *p) { sqlite3_free(p); }

/* library versions and configuration (sqlite3_config/db_config are variadic: forward the raw slots) */
const char *SI32b0162a49ae8729(void) { return sqlite3_libversion(); }
int SI00b5de0dbe05adc8(void) { return sqlite3_libversion_number(); }
const char *SI609efcf96ea8408a(void) { return sqlite3_sourceid(); }
const char *SI075258fe7332f5c9(void) { return "1.0.115.5"; }
const char *SIab3ed5feb3c43f0c(void) { return "SQLite.Interop.c stand-in over system libsqlite3"; }
int SIa069da76968b7553(int op, void *a, void *b) { return sqlite3_config(op, a, b); }
int SIf4199c70bfb81a15(D *db, int op, void *a, void *b, void *c) { return sqlite3_db_config(db, op, a, b, c); }

/* hooks */
void *SIfd52d1389825aac4(D *db, int (*f)(void *), void *u) { return sqlite3_commit_hook(db, f, u); }
void *SIea4313bfab0cfe57(D *db, void (*f)(void *), void *u) { return sqlite3_rollback_hook(db, f, u); }
void *SI546abd8b90c0f48d(D *db, void (*f)(void *, int, const char *, const char *, sqlite3_int64), void *u) {
  return sqlite3_update_hook(db, f, u);
}
intptr_t SI3f8b1cdb4dc92eff(D *db, unsigned m, int (*f)(unsigned, void *, void *, void *), void *u) {
  return sqlite3_trace_v2(db, m, f, u);
}
intptr_t SI2c7820fd77bf7594(D *db, int (*f)(void *, int, const char *, const char *, const char *, const char *), void *u) {
  return sqlite3_set_authorizer(db, f, u);
}
void SI4ceb9ee614df7639(D *db, int (*f)(void *, int), void *u) { sqlite3_busy_handler(db, f, u); }
void SI0a8f1a0337a9feb7(D *db, int ops, int (*f)(void *), void *u) { sqlite3_progress_handler(db, ops, f, u); }

/* parameters */
int SId6deafdcc0c75049(S *s, int i, const void *v, int n, void (*d)(void *)) { return sqlite3_bind_blob(s, i, v, n, d); }
int SI5b7374ef2d63d8eb(S *s, int i, double v) { return sqlite3_bind_double(s, i, v); }
int SIde347320a2d725fa(S *s, int i, int v) { return sqlite3_bind_int(s, i, v); }
int SI46481015c7f49c68(S *s, int i, sqlite3_int64 v) { return sqlite3_bind_int64(s, i, v); }
int SIa618e7f1e95b5c32(S *s, int i) { return sqlite3_bind_null(s, i); }
int SI2bc16556d60ccfcd(S *s, int i, const char *v, int n, void (*d)(void *)) { return sqlite3_bind_text(s, i, v, n, d); }
int SI31a566678d8c54ab(S *s) { return sqlite3_bind_parameter_count(s); }
int SIb3f045f05d2d1b0e(S *s, const char *name) { return sqlite3_bind_parameter_index(s, name); }
const void *SIa9b758d3ae2e9aea(S *s, int i, int *n) { return L(sqlite3_bind_parameter_name(s, i), n); }
int SIa3401e98cbad673e(S *s) { return sqlite3_clear_bindings(s); }

/* result columns */
int SIf8ee6276be88ce12(S *s) { return sqlite3_column_count(s); }
int SI4983499b64278231(S *s, int i) { return sqlite3_column_type(s, i); }
const void *SI64119fb980b7e962(S *s, int i, int *n) { return L(sqlite3_column_name(s, i), n); }
const void *SI8dd2c969f2a6a31e(S *s, int i, int *n) { return L(sqlite3_column_decltype(s, i), n); }
int SIbff6307869d58daf(S *s, int i) { return sqlite3_column_int(s, i); }
sqlite3_int64 SIf8364af380546f2d(S *s, int i) { return sqlite3_column_int64(s, i); }
double SIa3f7b31190ce0815(S *s, int i) { return sqlite3_column_double(s, i); }
const void *SIe2cb515ade8c0235(S *s, int i, int *n) {
  const void *p = sqlite3_column_text(s, i);
  *n = p ? sqlite3_column_bytes(s, i) : 0;
  return p;
}
const void *SIbc9b0b73a965892b(S *s, int i) { return sqlite3_column_blob(s, i); }
int SId99ac2a61d035e11(S *s, int i) { return sqlite3_column_bytes(s, i); }
