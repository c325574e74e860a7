/*
 * Stand-in for Windows' dnsapi.dll, for running PingDnsUtils under Mono on Linux.
 * It holds the two functions DnsMx imports: DnsQuery_W and DnsRecordListFree.
 * Each query goes on the wire through glibc's resolver (the servers of /etc/resolv.conf);
 * the environment variable PINGAPPS_DNS_SERVER=address[:port] points it at another server.
 * The answer comes back as the record list DnsMx reads, laid out for a 64-bit machine, with the
 * records of the answer section (aliases included) followed by those of the additional section:
 * a 32-byte header (pNext, pName, wType, wDataLength, flags, dwTtl, dwReserved) and the
 * record's data from offset 32. Strings are NUL-ended UTF-8, as Mono's marshaller reads them.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <netinet/in.h>
#include <arpa/inet.h>
#include <arpa/nameser.h>
#include <resolv.h>
#include <netdb.h>

#define DNS_ERROR_RCODE_NAME_ERROR 9003
#define DNS_ERROR_RCODE_SERVER_FAILURE 9002
#define DNS_INFO_NO_RECORDS 9501
#define ERROR_TIMEOUT 1460
#define HEADER_SIZE 32

typedef struct dns_record {
    struct dns_record *pNext;
    char *pName;
    uint16_t wType;
    uint16_t wDataLength;
    uint32_t flags;
    uint32_t dwTtl;
    uint32_t dwReserved;
} dns_record;

static char *copy_string(char **free_space, const char *text)
{
    size_t length = strlen(text) + 1;
    char *start = *free_space;
    memcpy(start, text, length);
    *free_space += length;
    return start;
}

static void use_configured_server(res_state state)
{
    const char *setting = getenv("PINGAPPS_DNS_SERVER");
    char address[64];
    const char *colon;
    struct in_addr ip;
    int port = NS_DEFAULTPORT;

    if (setting == NULL || *setting == '\0')
        return;
    colon = strrchr(setting, ':');
    if (colon != NULL) {
        port = atoi(colon + 1);
        snprintf(address, sizeof address, "%.*s", (int)(colon - setting), setting);
    } else {
        snprintf(address, sizeof address, "%s", setting);
    }
    if (inet_pton(AF_INET, address, &ip) != 1)
        return;
    state->nsaddr_list[0].sin_family = AF_INET;
    state->nsaddr_list[0].sin_addr = ip;
    state->nsaddr_list[0].sin_port = htons((uint16_t)port);
    state->nscount = 1;
}

/* Builds one list node for an A, NS, CNAME, MX, SOA or TXT record; NULL for a record it can't read. */
static dns_record *make_record(ns_msg *message, ns_rr *rr)
{
    const unsigned char *data = ns_rr_rdata(*rr);
    int data_length = ns_rr_rdlen(*rr);
    char first[NS_MAXDNAME] = "", second[NS_MAXDNAME] = "";
    int strings = 0, position, used = 0;
    size_t size;
    unsigned char *node;
    char *free_space;
    uint16_t type = ns_rr_type(*rr);

    switch (type) {
    case ns_t_a:
        if (data_length != 4)
            return NULL;
        break;
    case ns_t_ns:
    case ns_t_cname:
        if (dn_expand(ns_msg_base(*message), ns_msg_end(*message), data, first, sizeof first) < 0)
            return NULL;
        break;
    case ns_t_mx:
        if (data_length < 3 || dn_expand(ns_msg_base(*message), ns_msg_end(*message), data + 2, first, sizeof first) < 0)
            return NULL;
        break;
    case ns_t_soa:
        used = dn_expand(ns_msg_base(*message), ns_msg_end(*message), data, first, sizeof first);
        if (used < 0)
            return NULL;
        position = dn_expand(ns_msg_base(*message), ns_msg_end(*message), data + used, second, sizeof second);
        if (position < 0 || used + position + 20 > data_length)
            return NULL;
        used += position;
        break;
    case ns_t_txt:
        for (position = 0; position < data_length; position += data[position] + 1)
            strings++;
        if (position != data_length)
            return NULL;
        break;
    default:
        return NULL;
    }

    size = HEADER_SIZE + 40 + 8 * strings + strlen(ns_rr_name(*rr)) + strlen(first) + strlen(second) + data_length + 3;
    node = calloc(1, size);
    if (node == NULL)
        return NULL;
    free_space = (char *)node + HEADER_SIZE + 40 + 8 * strings;
    ((dns_record *)node)->pName = copy_string(&free_space, ns_rr_name(*rr));
    ((dns_record *)node)->wType = type;
    ((dns_record *)node)->dwTtl = ns_rr_ttl(*rr);

    if (type == ns_t_a) {
        memcpy(node + HEADER_SIZE, data, 4);
        ((dns_record *)node)->wDataLength = 4;
    } else if (type == ns_t_ns || type == ns_t_cname) {
        char *host = copy_string(&free_space, first);
        memcpy(node + HEADER_SIZE, &host, sizeof host);
        ((dns_record *)node)->wDataLength = 8;
    } else if (type == ns_t_mx) {
        char *exchange = copy_string(&free_space, first);
        uint16_t preference = ns_get16(data);
        memcpy(node + HEADER_SIZE, &exchange, sizeof exchange);
        memcpy(node + HEADER_SIZE + 8, &preference, sizeof preference);
        ((dns_record *)node)->wDataLength = 12;
    } else if (type == ns_t_soa) {
        char *primary = copy_string(&free_space, first);
        char *administrator = copy_string(&free_space, second);
        int field;
        memcpy(node + HEADER_SIZE, &primary, sizeof primary);
        memcpy(node + HEADER_SIZE + 8, &administrator, sizeof administrator);
        for (field = 0; field < 5; field++) {
            uint32_t value = ns_get32(data + used + 4 * field);
            memcpy(node + HEADER_SIZE + 16 + 4 * field, &value, sizeof value);
        }
        ((dns_record *)node)->wDataLength = 36;
    } else {
        uint32_t count = (uint32_t)strings;
        int index = 0;
        memcpy(node + HEADER_SIZE, &count, sizeof count);
        for (position = 0; position < data_length; position += data[position] + 1, index++) {
            char *text = free_space;
            memcpy(text, data + position + 1, data[position]);
            text[data[position]] = '\0';
            free_space += data[position] + 1;
            memcpy(node + HEADER_SIZE + 8 + 8 * index, &text, sizeof text);
        }
        ((dns_record *)node)->wDataLength = (uint16_t)(8 + 8 * strings);
    }
    return (dns_record *)node;
}

int DnsQuery_W(const char *name, int type, int options, int servers, dns_record **results, int reserved)
{
    struct __res_state state;
    unsigned char answer[NS_MAXMSG];
    ns_msg message;
    dns_record **tail;
    static const ns_sect sections[] = { ns_s_an, ns_s_ar };
    int length, count, index, error, section;

    (void)options; (void)servers; (void)reserved;
    *results = NULL;
    memset(&state, 0, sizeof state);
    if (res_ninit(&state) != 0)
        return DNS_ERROR_RCODE_SERVER_FAILURE;
    use_configured_server(&state);
    length = res_nquery(&state, name, ns_c_in, type, answer, sizeof answer);
    error = state.res_h_errno;
    res_nclose(&state);
    if (length < 0) {
        if (error == HOST_NOT_FOUND)
            return DNS_ERROR_RCODE_NAME_ERROR;
        if (error == NO_DATA)
            return DNS_INFO_NO_RECORDS;
        return error == TRY_AGAIN ? ERROR_TIMEOUT : DNS_ERROR_RCODE_SERVER_FAILURE;
    }
    if (ns_initparse(answer, length, &message) < 0)
        return DNS_ERROR_RCODE_SERVER_FAILURE;

    tail = results;
    for (section = 0; section < 2; section++) {
        count = ns_msg_count(message, sections[section]);
        for (index = 0; index < count; index++) {
            ns_rr rr;
            if (ns_parserr(&message, sections[section], index, &rr) < 0)
                continue;
            *tail = make_record(&message, &rr);
            if (*tail != NULL)
                tail = &(*tail)->pNext;
        }
    }
    return *results == NULL ? DNS_INFO_NO_RECORDS : 0;
}

void DnsRecordListFree(dns_record *list, int free_type)
{
    (void)free_type;
    while (list != NULL) {
        dns_record *next = list->pNext;
        free(list);
        list = next;
    }
}
