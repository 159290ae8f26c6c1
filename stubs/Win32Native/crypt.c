/* Stand-in for the maker's crypt.dll, whose TDES the Sense5 dongle code (part 005) calls to turn its stored PIN
   into the password of the dongle runtime. The library and its key handling are not in this repository, so this
   one decrypts nothing: it answers an all-zero password, written as hex digits ('0' in every output byte) the
   way the caller reads it. The dongle runtime stand-in (stubs/SenseShield) finds no dongle whatever the password. */
#include <stdint.h>
#include <string.h>

/* UINT32 TDES(BYTE *key, int encrypt, BYTE *output, BYTE *input, int inputLen) */
uint32_t TDES(const unsigned char *key, int encrypt, unsigned char *output, const unsigned char *input, int inputLen)
{
    memset(output, '0', (size_t)inputLen);
    return 0;
}
