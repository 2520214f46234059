/*
 * Nine byte-sized parser states, numbered 0 to 8 in declaration order.
 */
namespace UFerramentas
{
  internal enum EmailParserState : byte
  {
    STATE_BEGIN = 0,
    STATE_ATOM = 1,
    STATE_QTEXT = 2,
    STATE_QCHAR = 3,
    STATE_QUOTE = 4,
    STATE_LOCAL_PERIOD = 5,
    STATE_EXPECTING_SUBDOMAIN = 6,
    STATE_SUBDOMAIN = 7,
    STATE_HYPHEN = 8,
  }
}
