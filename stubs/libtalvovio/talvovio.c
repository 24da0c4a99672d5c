/*
 * Plain stand-in for the native messaging library "libtalvovio" that 294_BrireRenTalvovio reaches by P/Invoke
 * (BrarariaNativeAPI). The library and the message broker it talks to can't be had here, so this file holds only
 * the functions that 016's AsyncPutMessage and AsyncGetMessage reach, with the broker in the process: a message
 * sent to a queue or topic is kept there and delivered, with its correlation id and payload, to the flow bound to
 * that destination. Each context runs one thread that calls the application's callbacks (session events such as
 * the acknowledgement of a guaranteed message, and flow deliveries), as the real library's context thread does.
 * No network connection is made: a session "connects" to the in-process broker.
 */
#include <pthread.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int rc_t;
#define RC_OK 0
#define RC_NOT_FOUND 5
#define RC_FAIL (-1)

/* SessionEvent and the rx callback's answer, as 294 numbers them. */
#define EV_UP_NOTICE 0
#define EV_ACKNOWLEDGEMENT 6
#define CALLBACK_TAKE_MSG 1
#define DEST_TOPIC 0
#define DELIVERY_DIRECT 0

/* ---------------------------------------------------------------- log */

typedef struct { int category; int level; const char *message; } log_info_t;
typedef void (*log_cb_t)(log_info_t *, void *);
static log_cb_t g_log_cb;
static void *g_log_user;
static int g_sdk_level = 3; /* Error; this library logs in the Sdk category only */

static void slog(int level, const char *fmt, ...)
{
    char text[1024];
    va_list args;
    log_info_t info;
    if (g_log_cb == NULL || level > g_sdk_level) return;
    va_start(args, fmt);
    vsnprintf(text, sizeof text, fmt, args);
    va_end(args);
    info.category = 1; /* Sdk */
    info.level = level;
    info.message = text;
    g_log_cb(&info, g_log_user);
}

/* ---------------------------------------------------------------- last error */

typedef struct { int sub_code; uint32_t response_code; char error_str[256]; } error_info_t;
static __thread error_info_t g_error;

static rc_t fail(const char *fmt, ...)
{
    va_list args;
    va_start(args, fmt);
    vsnprintf(g_error.error_str, sizeof g_error.error_str, fmt, args);
    va_end(args);
    g_error.sub_code = 1;
    slog(3, "%s", g_error.error_str);
    return RC_FAIL;
}

error_info_t *talvoVio_getLastErrorInfo(void) { return &g_error; }
void talvoVio_resetLastErrorInfo(void) { memset(&g_error, 0, sizeof g_error); }

static char *dup_string(const char *text) { return text == NULL ? NULL : strdup(text); }

/* A property array: name, value, ..., NULL. */
static const char *prop(char **props, const char *name)
{
    for (int i = 0; props != NULL && props[i] != NULL && props[i + 1] != NULL; i += 2)
        if (strcmp(props[i], name) == 0) return props[i + 1];
    return NULL;
}

/* ---------------------------------------------------------------- messages */

typedef struct msg {
    char *xml; uint32_t xml_len;
    char *binary; uint32_t binary_len;
    char *correlation_id, *application_message_id;
    int dest_type; char *dest;
    unsigned char correlation_tag[64];
    uint32_t correlation_tag_size;
    uint32_t delivery_mode;
    uint64_t ad_id;
    int dmq_eligible;
    struct msg *next;
} msg_t;

rc_t talvoVio_msg_alloc(msg_t **msg)
{
    *msg = calloc(1, sizeof(msg_t));
    return RC_OK;
}

static void msg_clear(msg_t *msg)
{
    free(msg->xml); free(msg->binary); free(msg->correlation_id); free(msg->application_message_id); free(msg->dest);
}

rc_t talvoVio_msg_free(msg_t **msg)
{
    if (msg == NULL || *msg == NULL) return fail("Bad message pointer");
    msg_clear(*msg);
    free(*msg);
    *msg = NULL;
    return RC_OK;
}

static msg_t *msg_copy(const msg_t *from)
{
    msg_t *msg = calloc(1, sizeof(msg_t));
    *msg = *from;
    msg->next = NULL;
    msg->xml = from->xml ? memcpy(malloc(from->xml_len + 1), from->xml, from->xml_len + 1) : NULL;
    msg->binary = from->binary ? memcpy(malloc(from->binary_len + 1), from->binary, from->binary_len + 1) : NULL;
    msg->correlation_id = dup_string(from->correlation_id);
    msg->application_message_id = dup_string(from->application_message_id);
    msg->dest = dup_string(from->dest);
    return msg;
}

static rc_t set_bytes(char **field, uint32_t *length, const void *buffer, uint32_t size)
{
    free(*field);
    *field = malloc(size + 1);
    if (size > 0) memcpy(*field, buffer, size);
    (*field)[size] = 0;
    *length = size;
    return RC_OK;
}

static rc_t get_bytes(const char *field, uint32_t length, const char **buffer, uint32_t *size)
{
    if (field == NULL) return RC_NOT_FOUND;
    *buffer = field;
    *size = length;
    return RC_OK;
}

rc_t talvoVio_msg_setXml(msg_t *msg, const void *buffer, uint32_t size) { return set_bytes(&msg->xml, &msg->xml_len, buffer, size); }
rc_t talvoVio_msg_getXmlPtr(msg_t *msg, const char **buffer, uint32_t *size) { return get_bytes(msg->xml, msg->xml_len, buffer, size); }
rc_t talvoVio_msg_setBinaryAttachment(msg_t *msg, const void *buffer, uint32_t size) { return set_bytes(&msg->binary, &msg->binary_len, buffer, size); }
rc_t talvoVio_msg_getBinaryAttachmentPtr(msg_t *msg, const char **buffer, uint32_t *size) { return get_bytes(msg->binary, msg->binary_len, buffer, size); }

static rc_t set_string(char **field, const char *value) { free(*field); *field = dup_string(value); return RC_OK; }
static rc_t get_string(const char *field, const char **value) { if (field == NULL) return RC_NOT_FOUND; *value = field; return RC_OK; }

rc_t talvoVio_msg_setCorrelationId(msg_t *msg, const char *value) { return set_string(&msg->correlation_id, value); }
rc_t talvoVio_msg_getCorrelationId(msg_t *msg, const char **value) { return get_string(msg->correlation_id, value); }
rc_t talvoVio_msg_deleteCorrelationId(msg_t *msg) { return set_string(&msg->correlation_id, NULL); }
rc_t talvoVio_msg_setApplicationMessageId(msg_t *msg, const char *value) { return set_string(&msg->application_message_id, value); }
rc_t talvoVio_msg_getApplicationMessageId(msg_t *msg, const char **value) { return get_string(msg->application_message_id, value); }
rc_t talvoVio_msg_deleteApplicationMessageId(msg_t *msg) { return set_string(&msg->application_message_id, NULL); }

/* The correlation tag: the application's bytes, copied, handed back (a pointer to them) with the message's acknowledgement. */
rc_t talvoVio_msg_setCorrelationTag(msg_t *msg, const void *tag, uint32_t size)
{
    if (size > sizeof msg->correlation_tag) return fail("Correlation tag of %u bytes is too long", size);
    memcpy(msg->correlation_tag, tag, size);
    msg->correlation_tag_size = size;
    return RC_OK;
}
rc_t talvoVio_msg_getCorrelationTagPtr(msg_t *msg, const void **tag, uint32_t *size)
{
    if (msg->correlation_tag_size == 0) return RC_NOT_FOUND;
    *tag = msg->correlation_tag;
    *size = msg->correlation_tag_size;
    return RC_OK;
}

rc_t talvoVio_msg_setDeliveryMode(msg_t *msg, uint32_t mode) { msg->delivery_mode = mode; return RC_OK; }
rc_t talvoVio_msg_getDeliveryMode(msg_t *msg, uint32_t *mode) { *mode = msg->delivery_mode; return RC_OK; }
rc_t talvoVio_msg_setDMQEligible(msg_t *msg, int eligible) { msg->dmq_eligible = eligible != 0; return RC_OK; }
unsigned char talvoVio_msg_isDMQEligible(msg_t *msg) { return (unsigned char)msg->dmq_eligible; }
rc_t talvoVio_msg_getMsgId(msg_t *msg, uint64_t *id) { if (msg->ad_id == 0) return RC_NOT_FOUND; *id = msg->ad_id; return RC_OK; }

typedef struct { int dest_type; const char *dest; } destination_t;

rc_t talvoVio_msg_setDestination(msg_t *msg, destination_t *destination, uint32_t size)
{
    if (destination->dest == NULL || destination->dest[0] == 0) return fail("Invalid destination: no name");
    msg->dest_type = destination->dest_type;
    return set_string(&msg->dest, destination->dest);
}

rc_t talvoVio_msg_getDestination(msg_t *msg, destination_t *destination, uint32_t size)
{
    if (msg->dest == NULL) return RC_NOT_FOUND;
    destination->dest_type = msg->dest_type;
    destination->dest = msg->dest;
    return RC_OK;
}

/* ---------------------------------------------------------------- the broker in the process */

typedef struct context context_t;
typedef struct session session_t;

typedef int (*flow_rx_cb_t)(void *flow, msg_t *msg, void *user);

typedef struct flow {
    session_t *session;
    char *bind_name;
    int bind_topic_endpoint;
    flow_rx_cb_t rx;
    void *rx_user;
    int started;
    struct flow *next;
} flow_t;

typedef struct endpoint {
    char *name;
    int topic;
    msg_t *first, *last;
    struct endpoint *next;
} endpoint_t;

static pthread_mutex_t g_broker = PTHREAD_MUTEX_INITIALIZER;
static endpoint_t *g_endpoints;
static flow_t *g_flows;
static uint64_t g_next_ad_id;

static endpoint_t *endpoint_of(const char *name, int topic)
{
    endpoint_t *endpoint;
    for (endpoint = g_endpoints; endpoint != NULL; endpoint = endpoint->next)
        if (endpoint->topic == topic && strcmp(endpoint->name, name) == 0) return endpoint;
    endpoint = calloc(1, sizeof(endpoint_t));
    endpoint->name = strdup(name);
    endpoint->topic = topic;
    endpoint->next = g_endpoints;
    g_endpoints = endpoint;
    return endpoint;
}

/* ---------------------------------------------------------------- contexts and their threads */

enum work_kind { WORK_SESSION_EVENT, WORK_DELIVER };

typedef struct session_event_info { int event; uint32_t response_code; const char *info; void *correlation; } session_event_info_t;
typedef void (*session_event_cb_t)(session_t *session, session_event_info_t *info, void *user);

typedef struct work {
    enum work_kind kind;
    session_t *session;
    int event;
    unsigned char correlation[64];
    int has_correlation;
    char info[128];
    flow_t *flow;
    struct work *next;
} work_t;

struct context {
    pthread_t thread;
    pthread_mutex_t lock;
    pthread_cond_t ready;
    work_t *first, *last;
    int stopping;
};

struct session {
    context_t *context;
    char *host, *vpn;
    session_event_cb_t on_event;
    void *event_user;
    int connected;
};

static void post(context_t *context, work_t *work)
{
    pthread_mutex_lock(&context->lock);
    if (context->last) context->last->next = work; else context->first = work;
    context->last = work;
    pthread_cond_signal(&context->ready);
    pthread_mutex_unlock(&context->lock);
}

static void post_session_event(session_t *session, int event, const msg_t *msg, const char *info)
{
    work_t *work = calloc(1, sizeof(work_t));
    work->kind = WORK_SESSION_EVENT;
    work->session = session;
    work->event = event;
    if (msg != NULL && msg->correlation_tag_size > 0)
    {
        memcpy(work->correlation, msg->correlation_tag, msg->correlation_tag_size);
        work->has_correlation = 1;
    }
    snprintf(work->info, sizeof work->info, "%s", info);
    post(session->context, work);
}

static void post_delivery(flow_t *flow)
{
    work_t *work = calloc(1, sizeof(work_t));
    work->kind = WORK_DELIVER;
    work->flow = flow;
    post(flow->session->context, work);
}

/* Hands each message waiting on the flow's endpoint to the flow's callback, oldest first. */
static void deliver(flow_t *flow)
{
    for (;;)
    {
        msg_t *msg;
        endpoint_t *endpoint;
        pthread_mutex_lock(&g_broker);
        endpoint = flow->started ? endpoint_of(flow->bind_name, flow->bind_topic_endpoint) : NULL;
        msg = endpoint ? endpoint->first : NULL;
        if (msg != NULL)
        {
            endpoint->first = msg->next;
            if (endpoint->first == NULL) endpoint->last = NULL;
            msg->next = NULL;
        }
        pthread_mutex_unlock(&g_broker);
        if (msg == NULL) return;
        slog(7, "Flow bound to '%s': delivering message %llu, correlation id '%s', %u bytes of XML: %.*s",
             flow->bind_name, (unsigned long long)msg->ad_id, msg->correlation_id ? msg->correlation_id : "",
             msg->xml_len, (int)msg->xml_len, msg->xml ? msg->xml : "");
        if (flow->rx == NULL || flow->rx(flow, msg, flow->rx_user) != CALLBACK_TAKE_MSG) talvoVio_msg_free(&msg);
    }
}

static void *context_thread(void *argument)
{
    context_t *context = argument;
    for (;;)
    {
        work_t *work;
        pthread_mutex_lock(&context->lock);
        while (context->first == NULL && !context->stopping) pthread_cond_wait(&context->ready, &context->lock);
        work = context->first;
        if (work == NULL) { pthread_mutex_unlock(&context->lock); return NULL; }
        context->first = work->next;
        if (context->first == NULL) context->last = NULL;
        pthread_mutex_unlock(&context->lock);
        if (work->kind == WORK_SESSION_EVENT)
        {
            session_event_info_t info = { work->event, 200, work->info, work->has_correlation ? work->correlation : NULL };
            if (work->session->on_event) work->session->on_event(work->session, &info, work->session->event_user);
        }
        else
        {
            deliver(work->flow);
        }
        free(work);
    }
}

typedef struct { void *reg_fd, *unreg_fd, *user; } context_func_info_t;

rc_t talvoVio_context_create(char **props, context_t **context, context_func_info_t *func_info, uint32_t size)
{
    context_t *created = calloc(1, sizeof(context_t));
    pthread_mutex_init(&created->lock, NULL);
    pthread_cond_init(&created->ready, NULL);
    pthread_create(&created->thread, NULL, context_thread, created);
    *context = created;
    slog(6, "Context created");
    return RC_OK;
}

rc_t talvoVio_context_destroy(context_t **context)
{
    if (context == NULL || *context == NULL) return fail("Bad context pointer");
    pthread_mutex_lock(&(*context)->lock);
    (*context)->stopping = 1;
    pthread_cond_signal(&(*context)->ready);
    pthread_mutex_unlock(&(*context)->lock);
    if (!pthread_equal(pthread_self(), (*context)->thread)) pthread_join((*context)->thread, NULL);
    *context = NULL; /* the context's memory is kept: a late callback's session may still name it */
    return RC_OK;
}

/* ---------------------------------------------------------------- library, sessions, flows */

rc_t talvoVio_log_setCallback(log_cb_t callback, void *user) { g_log_cb = callback; g_log_user = user; return RC_OK; }

rc_t talvoVio_log_setFilterLevel(int category, int level)
{
    if (category == 0 || category == 1) g_sdk_level = level;
    return RC_OK;
}

rc_t talvoVio_initialize(int level, char **props) { g_sdk_level = level; slog(6, "Library initialized"); return RC_OK; }
rc_t talvoVio_cleanup(void) { return RC_OK; }

/* The version: this stand-in's own; the wrapper's, which the wrapper hands in, is not needed. */
typedef struct { const char *version, *date_time, *variant; } version_info_t;
static version_info_t g_version = { "0.0.0", "", "in-process stand-in" };
rc_t talvoVio_version_get(version_info_t **version) { *version = &g_version; return RC_OK; }
rc_t _talvoVio_version_set(version_info_t *version) { return RC_OK; }

typedef struct { void *rx; void *rx_user; session_event_cb_t on_event; void *event_user; void *rx_msg; void *rx_msg_user; } session_func_info_t;

rc_t talvoVio_session_create(char **props, context_t *context, session_t **session, session_func_info_t *func_info, uint32_t size)
{
    session_t *created;
    if (context == NULL) return fail("No context for the session");
    created = calloc(1, sizeof(session_t));
    created->context = context;
    created->host = dup_string(prop(props, "SESSION_HOST"));
    created->vpn = dup_string(prop(props, "SESSION_VPN_NAME"));
    created->on_event = func_info->on_event;
    created->event_user = func_info->event_user;
    *session = created;
    return RC_OK;
}

rc_t talvoVio_session_connect(session_t *session)
{
    if (session->host == NULL || session->host[0] == 0) return fail("No host to connect to");
    session->connected = 1;
    slog(6, "Session connected to the in-process broker as host '%s', VPN '%s'", session->host, session->vpn ? session->vpn : "");
    post_session_event(session, EV_UP_NOTICE, NULL, "OK");
    return RC_OK;
}

rc_t talvoVio_session_disconnect(session_t *session) { session->connected = 0; return RC_OK; }

rc_t talvoVio_session_destroy(session_t **session)
{
    if (session == NULL || *session == NULL) return fail("Bad session pointer");
    (*session)->connected = 0;
    *session = NULL; /* kept: work posted for it may still be waiting on its context */
    return RC_OK;
}

/* The in-process broker has every capability that a session asks for. */
unsigned char talvoVio_session_isCapable(session_t *session, const char *capability) { return 1; }

rc_t talvoVio_session_sendMsg(session_t *session, msg_t *msg)
{
    msg_t *stored;
    endpoint_t *endpoint;
    flow_t *flow;
    if (!session->connected) return fail("Session not connected");
    if (msg->dest == NULL) return fail("Message has no destination");
    pthread_mutex_lock(&g_broker);
    stored = msg_copy(msg);
    stored->ad_id = ++g_next_ad_id;
    stored->correlation_tag_size = 0;
    endpoint = endpoint_of(msg->dest, msg->dest_type == DEST_TOPIC);
    if (endpoint->last) endpoint->last->next = stored; else endpoint->first = stored;
    endpoint->last = stored;
    slog(7, "Message %llu sent to %s '%s'", (unsigned long long)stored->ad_id, msg->dest_type == DEST_TOPIC ? "topic" : "queue", msg->dest);
    for (flow = g_flows; flow != NULL; flow = flow->next)
        if (flow->started && flow->bind_topic_endpoint == endpoint->topic && strcmp(flow->bind_name, endpoint->name) == 0) post_delivery(flow);
    pthread_mutex_unlock(&g_broker);
    /* A guaranteed (non-direct) message is acknowledged once the broker holds it. */
    if (msg->delivery_mode != DELIVERY_DIRECT) post_session_event(session, EV_ACKNOWLEDGEMENT, msg, "OK");
    return RC_OK;
}

/* Provisioning makes the endpoint (queue, or durable topic endpoint) that the properties name. */
rc_t talvoVio_session_endpointProvision(char **props, session_t *session, uint32_t flags, void *correlation, char *qnn, uint32_t qnn_size)
{
    const char *name = prop(props, "ENDPOINT_NAME");
    const char *id = prop(props, "ENDPOINT_ID");
    if (name == NULL || name[0] == 0) return fail("Endpoint has no name");
    pthread_mutex_lock(&g_broker);
    endpoint_of(name, id != NULL && strcmp(id, "ENDPOINT_TE") == 0);
    pthread_mutex_unlock(&g_broker);
    slog(7, "Endpoint '%s' provisioned", name);
    return RC_OK;
}

typedef struct { void *rx; void *rx_user; void *on_event; void *event_user; flow_rx_cb_t rx_msg; void *rx_msg_user; } flow_func_info_t;

rc_t talvoVio_session_createFlow(char **props, session_t *session, flow_t **flow, flow_func_info_t *func_info, uint32_t size)
{
    const char *name = prop(props, "FLOW_BIND_NAME");
    const char *entity = prop(props, "FLOW_BIND_ENTITY_ID");
    const char *start = prop(props, "FLOW_START_STATE");
    flow_t *created;
    if (name == NULL || name[0] == 0) return fail("Flow has no endpoint to bind to");
    created = calloc(1, sizeof(flow_t));
    created->session = session;
    created->bind_name = strdup(name);
    created->bind_topic_endpoint = entity != NULL && strcmp(entity, "3") == 0;
    created->rx = func_info->rx_msg;
    created->rx_user = func_info->rx_msg_user;
    created->started = start == NULL || strcmp(start, "0") != 0;
    pthread_mutex_lock(&g_broker);
    created->next = g_flows;
    g_flows = created;
    endpoint_of(name, created->bind_topic_endpoint);
    pthread_mutex_unlock(&g_broker);
    slog(7, "Flow bound to '%s'", name);
    *flow = created;
    post_delivery(created);
    return RC_OK;
}

rc_t talvoVio_flow_sendAck(flow_t *flow, uint64_t msg_id)
{
    slog(7, "Flow bound to '%s': message %llu acknowledged", flow->bind_name, (unsigned long long)msg_id);
    return RC_OK;
}

rc_t talvoVio_flow_destroy(flow_t **flow)
{
    flow_t **link;
    if (flow == NULL || *flow == NULL) return fail("Bad flow pointer");
    pthread_mutex_lock(&g_broker);
    for (link = &g_flows; *link != NULL; link = &(*link)->next)
        if (*link == *flow) { *link = (*flow)->next; break; }
    (*flow)->started = 0;
    pthread_mutex_unlock(&g_broker);
    *flow = NULL;
    return RC_OK;
}
