/* Model interface. */
void Model_Init(void);
